/*
 * Runs letter-finding rounds: six distinct letters out of twenty-six go onto six sprite and quad
 * pairs, one is picked as the answer and its sound plays. Static checkAnswer, given the tapped
 * slot, works through the one instance kept in puzz, plays a right or wrong sound and starts next,
 * which begins a new round or reopens touches for another try.
 */
using UnityEngine;
using System.Collections;

public class Puzzle : MonoBehaviour {
	
	private const int noOfLetters = 26;
	private const int noOfPuzzleLetters = 6;
	
	public Sprite[] spriteImages = new Sprite[noOfLetters];

	public Material[] materials = new Material[noOfLetters];
	public AudioClip[] letterSound = new AudioClip[noOfLetters];
	public AudioClip[] wrongSound = new AudioClip[9];
	public AudioClip[] correctSound = new AudioClip[11];
	public AudioClip[] wrongVoice = new AudioClip[4];
	public AudioClip[] correctVoice = new AudioClip[14];
	public AudioClip questionSound;
	
	/// <summary>
	/// The draw swaps each pick to the top, so the live range 0..max holds only candidates.
	/// </summary>
	private int[] imagesIndex = new int[noOfLetters];
	
	int max = noOfLetters - 1;//25
	int loopmax = noOfLetters - 1;//25
	int rand_num;
	
	private int[] randomLetters = new int[noOfPuzzleLetters];
	
	private GameObject p_Sprite;
	
	public static int forAdCount=0;
	private static bool adRequestSent;
	
	
	private static int correctAns;
	private bool shouldAcceptTouch;
	
	private GameObject quad;
	
	private static Puzzle puzz;
	
	
	void Start () {
	puzz = this;
		adRequestSent = false;
		for(int i = 0; i < spriteImages.Length; i++){
			imagesIndex[i] = i;
		}
		
		StartPuzzle();
	}
	
	void OnDisable(){
	
	// Ads are destroyed only if this class requested them.
	if(androidBackButton.freeVersion == true && adRequestSent == true){
		Debug.Log("ondisable called");
		GoogleMobileAdsScript.bannerView.Destroy();
		GoogleMobileAdsScript.interstitial.Destroy();
	}
	}
	
	void StartPuzzle () {
		loopmax = max;
		for(int i=0;i<noOfPuzzleLetters;i++){
			// The int Random.Range excludes its upper bound, so loopmax + 1 draws from 0..loopmax.
			// Each drawn entry is swapped up to loopmax, so it cannot be drawn twice in one round.
			rand_num = Random.Range(0, loopmax + 1);
			randomLetters[i] = imagesIndex[rand_num];
			
			imagesIndex[rand_num] = imagesIndex[loopmax];
			imagesIndex[loopmax] = randomLetters[i];

			loopmax--;
			p_Sprite = GameObject.Find("Sprite"+i);
			p_Sprite.GetComponent<SpriteRenderer>().sprite = spriteImages[randomLetters[i]];
			
			quad = GameObject.Find("Quad"+i);
			quad.GetComponent<Renderer>().material = materials[randomLetters[i]];
		}
		// correctAns is a slot number from 0 to 5; randomLetters maps it to a letter.
		correctAns = Random.Range(0,noOfPuzzleLetters);
		StartCoroutine(askQuestion());
		

		// The answer letter goes to slot max and max drops, leaving it out of later draws; after
		// 20 rounds max falls from 25 to 5 and resets, returning every letter.
		for(int i = max; i >= 0; i--){
			if(imagesIndex[i] == randomLetters[correctAns]){
				imagesIndex[i] = imagesIndex[max];
				imagesIndex[max] = randomLetters[correctAns];
				break;
			}
		}
		max--;
		if(max < noOfPuzzleLetters){
			max = noOfLetters -1;
		}		
		
	}//endofPuzzle
	
	public static void checkAnswer(int tag){
	 	if(puzz.shouldAcceptTouch){
	       // Same pacing as the carousel, with this class's own counter and flag: request first,
	       // again on the third tap, show on the seventh.
	       if(androidBackButton.freeVersion == true && androidBackButton.postedOnFb == false){
		       if(adRequestSent == false){
			adRequestSent = true;
			GoogleMobileAdsScript.RequestBanner();
			GoogleMobileAdsScript.bannerView.Show();
			
			GoogleMobileAdsScript.RequestInterstitial();
			}
		       
		       Debug.Log(forAdCount);
		       forAdCount ++;
		       
		       if(forAdCount==3){
			  GoogleMobileAdsScript.RequestInterstitial();
		       }
		       
		       if(forAdCount >= 7){
			  forAdCount = 0;
			  
			  GoogleMobileAdsScript.ShowInterstitial();
		       }
		}
	 
	 
	 
	   // Touches close before feedback; a wrong answer reopens them in next, a right one only
	   // after the new round's question.
	   puzz.shouldAcceptTouch = false;

		if(correctAns == tag){
			Debug.Log("correct");
			AudioSource.PlayClipAtPoint(puzz.correctSound[Random.Range(0,puzz.correctSound.Length)],puzz.transform.position);
		}
		else{
			Debug.Log("wrong");
			AudioSource.PlayClipAtPoint(puzz.wrongSound[Random.Range(0,puzz.wrongSound.Length)],puzz.transform.position);
		}

		puzz.StartCoroutine(puzz.next(tag));
	    }
	}
	
	

IEnumerator next(int tag){
    yield return new WaitForSeconds(1);
    if(correctAns == tag){

	AudioSource.PlayClipAtPoint(puzz.correctVoice[Random.Range(0,puzz.correctVoice.Length)],puzz.transform.position);

	yield return new WaitForSeconds(1.5f);
	puzz.StartPuzzle();

    }else{

	AudioSource.PlayClipAtPoint(puzz.wrongVoice[Random.Range(0,puzz.wrongVoice.Length)],puzz.transform.position);

	yield return new WaitForSeconds(1.5f);

	puzz.shouldAcceptTouch = true;
    }
}
   
    /// <summary>
    /// Question clip, 1.5 seconds, answer letter clip, 0.5 seconds, then touches open; a missing
    /// clip is skipped but its wait remains.
    /// </summary>
    IEnumerator askQuestion(){
   if(questionSound){
    AudioSource.PlayClipAtPoint(questionSound,transform.position);
    }
    
    yield return new WaitForSeconds(1.5f);
    if(letterSound[randomLetters[correctAns]]){
    AudioSource.PlayClipAtPoint(letterSound[randomLetters[correctAns]],transform.position);
    }
    
    yield return new WaitForSeconds(0.5f);
    puzz.shouldAcceptTouch = true;
    }
}//Puzzle
