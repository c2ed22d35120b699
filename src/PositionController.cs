/*
 * Runs the letter carousel. A tap on the right or left side letter moves the middle letter aside,
 * brings the tapped object to the center and cross-fades the numbered backgrounds. It also loads
 * the neighbouring level additively, with activation held. When the center tween ends, iTween
 * calls loadNextScene or loadPreviousScene, which clean up and raise a flag; Update then starts a
 * coroutine that activates the level and moves sceneLetterIndex and loadedLevel together, keeping
 * loadedLevel one above sceneLetterIndex. Static fields are shared by every instance, so both side
 * objects read one index, and sceneLoaded and AnimationController.tweening block taps until a
 * transition ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PositionController : MonoBehaviour{

	/// <summary>
	/// Slot 0 is the fallback for a side letter with no neighbour two steps away; letters sit at 1
	/// and up, so with 27 entries sceneLetterIndex runs 1 to 26.
	/// </summary>
	public Sprite[] spriteImages = new Sprite[27];

	public static Vector3 midLetterPosition = new Vector3 (0f,0f,0f);
	public static Vector3 midLetterScale = new Vector3(1, 1, 0);
	public static Vector3 sideLetterScale = new Vector3 (0.25f, 0.25f,0);

	public static Vector3 leftLetterPosition;
	public static Vector3 rightLetterPosition;

	public static GameObject rightTouchSprite;
	public static GameObject rightSprite;
	public static int sceneLetterIndex = 1;//starting index is 1
	
	public static GameObject letter_mid;
	public static int loadedLevel = 2;
	
	public static GameObject leftTouchSprite;
	public static GameObject leftSprite;
	
	public static bool listMode = false;
	
	public static GameObject animalName;
	/// <summary>
	/// Cleared when a transition starts and set after activation; taps navigate only while it is
	/// true.
	/// </summary>
	public static bool sceneLoaded = false;
	
	/// <summary>
	/// Set by the tween callbacks; Update clears each flag before starting its coroutine, so each
	/// coroutine runs once per transition.
	/// </summary>
	private bool shouldLoadNextScene = false;
	private bool shouldLoadPreviousScene = false;
	
	public static bool reverseFromPosition = false;
	private GameObject background_old;
	private GameObject background_current;
	private GameObject background_new;
	private GameObject[] backgrounds;
	
	private AsyncOperation async;
	private Animator anim;

	void Start () {
		// Side slots sit 0.75 inside each half of the quad width, 4 units down; with quadWidth 10,
		// x is -4.25 and 4.25.
		leftLetterPosition = new Vector3((androidBackButton.quadWidth/2.0f - 0.75f)*-1f, -4f, 0f);
		rightLetterPosition = new Vector3(androidBackButton.quadWidth/2.0f - 0.75f, -4f, 0f);
		
		// Static values survive scene loads, so they are reset here to the first letter and level
		// 2.
		sceneLetterIndex = 1;//starting index is 1
		loadedLevel = 2;
		listMode = false;
		sceneLoaded = false;
		
		shouldLoadNextScene = false;
		shouldLoadPreviousScene = false;
		rightTouchSprite = GameObject.Find("rightTouchSprite");
		rightTouchSprite.transform.position = rightLetterPosition;
		
		rightSprite = GameObject.Find("rightSprite");
		rightSprite.transform.position = rightLetterPosition;

		leftTouchSprite = GameObject.Find("leftTouchSprite");
		leftTouchSprite.transform.position = leftLetterPosition;

		leftSprite = GameObject.Find("leftSprite");
		leftSprite.transform.position = leftLetterPosition;
		
		
		animalName = GameObject.Find("nameObject");
		// Only y changes, parking the name at InitializeFirstScene's off-screen height.
		animalName.transform.position = new Vector3(animalName.transform.position.x, InitializeFirstScene.animalNamePositionOutScreen.y, animalName.transform.position.z);
	}
	void Update(){
		if(shouldLoadNextScene){
			shouldLoadNextScene = false;
			StartCoroutine(activateNextScene());
		}
		
		if(shouldLoadPreviousScene){
			shouldLoadPreviousScene = false;
			StartCoroutine(activatePreviousScene());
		}
	}

	void OnMouseUp () {
		// Ad pacing runs on every tap in the free version until postedOnFb is set, whether or not
		// the tap navigates: the first request is made if none was sent, the third tap requests
		// another interstitial, and the seventh shows one and restarts the count.
		if(androidBackButton.freeVersion && androidBackButton.postedOnFb == false){
			Debug.Log("Going to show ads");
			if(InitializeFirstScene.adRequestSent == false){
				InitializeFirstScene.adRequestSent = true;
				GoogleMobileAdsScript.RequestBanner();
				GoogleMobileAdsScript.bannerView.Show();

				GoogleMobileAdsScript.RequestInterstitial();
			}
			
			InitializeFirstScene.forAdCount++;
			
			if(InitializeFirstScene.forAdCount == 3){
				GoogleMobileAdsScript.RequestInterstitial();
			}
			
			if(InitializeFirstScene.forAdCount >= 7){
				InitializeFirstScene.forAdCount = 0;
				
				GoogleMobileAdsScript.ShowInterstitial();
			}
		}
		
		// A forward move needs the right-tagged object, a letter ahead (index below Length-1), no
		// running tween, a finished forward animation, an active level and a closed list. Both
		// flags are cleared first, so taps during the tween are ignored.
		if(this.tag.Equals("right") && sceneLetterIndex < spriteImages.Length-1 && AnimationController.forwardAnimationCompleted_afterClick == true && AnimationController.tweening == false && sceneLoaded == true && listMode == false ){
		AnimationController.tweening = true;
		sceneLoaded = false;
		

		// The next level loads inactive until activateNextScene releases it; at index 1 this loads
		// level 3.
		async = Application.LoadLevelAdditiveAsync(loadedLevel+1);
		async.allowSceneActivation = false;
		
		// rightSprite previews the letter two ahead in the right slot, for index 1
		// spriteImages[3]; past the end no preview is set.
		if(sceneLetterIndex < (spriteImages.Length-2)){
			rightSprite.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex + 2];
				iTween.FadeFrom(rightSprite,iTween.Hash("alpha",0,"time",2f,"easeType", iTween.EaseType.easeInOutBack));
				iTween.ScaleTo(rightSprite,iTween.Hash("x", sideLetterScale.x, "y", sideLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			}
			
			// Backgrounds are named by letter index: the one behind is destroyed, the next fades
			// in, and the current one is tagged "delete" so loadNextScene removes it after fading.
			background_old = GameObject.Find("background_"+(sceneLetterIndex-1));
			background_current = GameObject.Find ("background_"+sceneLetterIndex);
			background_new = GameObject.Find ("background_"+(sceneLetterIndex+1));
			
			if(background_old){
				Destroy(background_old);
				background_old = null;
			}
			
			if(background_new){
				iTween.FadeTo(background_new,iTween.Hash("alpha",1,"time",2.5f));
			}
			
			if(background_current){
				background_current.tag = "delete";
				iTween.FadeTo(background_current,iTween.Hash("alpha",0,"time",2.5f));
			}
			iTween.MoveTo(animalName,iTween.Hash("y",InitializeFirstScene.animalNamePositionOutScreen.y, "time",0.5f, "easeType", iTween.EaseType.easeInBack));
			if(AnimationController.forwardAnimationCompleted == true){
				reverseFromPosition = true;
				AnimationController.anim.Play("reverseAnimation");
				AnimationController.forwardAnimationCompleted = false;
				AnimationController.forward = !AnimationController.forward;
			}
			
			
			// The middle letter shrinks into the left slot while this object grows at the origin;
			// only this last tween names the callback, so loadNextScene runs once, after 2.5
			// seconds.
			letter_mid = GameObject.Find("midSprite_" +sceneLetterIndex);
			iTween.MoveTo(letter_mid,iTween.Hash("x",leftLetterPosition.x,"y",leftLetterPosition.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			iTween.ScaleTo(letter_mid,iTween.Hash("x",sideLetterScale.x,"y",sideLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			
			iTween.MoveTo(this.gameObject,iTween.Hash("x",0,"y",0, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			iTween.ScaleTo(this.gameObject,iTween.Hash("x",midLetterScale.x,"y",midLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time", 2.5,"oncomplete","loadNextScene"));
			
			iTween.ScaleTo(leftTouchSprite, iTween.Hash("x",0,"y",0,"easeType", iTween.EaseType.easeInBack, "time",1.2));
		}
		else if(this.tag.Equals("left") && sceneLetterIndex > 1 && AnimationController.forwardAnimationCompleted_afterClick == true && AnimationController.tweening == false && sceneLoaded == true &&  listMode == false ){
		sceneLoaded = false;
		AnimationController.tweening = true;
		

		// Mirror of the forward move; at index 2, loadedLevel is 3 and this loads level 2.
		async = Application.LoadLevelAdditiveAsync(loadedLevel-1);
		async.allowSceneActivation = false;
		
		// The preview two steps back exists only from index 3 up.
		if(sceneLetterIndex > 2){
			leftSprite.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex - 2];
				iTween.FadeFrom(leftSprite,iTween.Hash("alpha",0,"time",2f,"easeType", iTween.EaseType.easeInOutBack));
				iTween.ScaleTo(leftSprite,iTween.Hash("x", sideLetterScale.x, "y", sideLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			}
			
			// Roles swap: the background ahead is destroyed and the one behind fades in.
			background_old = GameObject.Find("background_"+(sceneLetterIndex+1));
			background_current = GameObject.Find ("background_"+sceneLetterIndex);
			background_new = GameObject.Find ("background_"+(sceneLetterIndex-1));
			
			if(background_old){
				Destroy(background_old);
				background_old = null;
			}
			
			if(background_new){
				iTween.FadeTo(background_new,iTween.Hash("alpha",1,"time",2.5f));
			}
			
			if(background_current){
				background_current.tag = "delete";
				iTween.FadeTo(background_current,iTween.Hash("alpha",0,"time",2.5f));
			}
			
			iTween.MoveTo(animalName,iTween.Hash("y",InitializeFirstScene.animalNamePositionOutScreen.y, "time",0.5f, "easeType", iTween.EaseType.easeInBack));
			
			if(AnimationController.forwardAnimationCompleted == true){
				reverseFromPosition = true;
				AnimationController.anim.Play("reverseAnimation");
				AnimationController.forwardAnimationCompleted = false;
				AnimationController.forward = !AnimationController.forward;
			}
			
			letter_mid = GameObject.Find("midSprite_" +sceneLetterIndex);

			iTween.MoveTo(letter_mid,iTween.Hash("x",rightLetterPosition.x,"y",rightLetterPosition.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			iTween.ScaleTo(letter_mid,iTween.Hash("x",sideLetterScale.x,"y",sideLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			
			iTween.MoveTo(this.gameObject,iTween.Hash("x",0,"y",0, "easeType", iTween.EaseType.easeInOutBack, "time",2.5));
			iTween.ScaleTo(this.gameObject,iTween.Hash("x",midLetterScale.x,"y",midLetterScale.y, "easeType", iTween.EaseType.easeInOutBack, "time", 2.5,"oncomplete","loadPreviousScene"));
			
			iTween.ScaleTo(rightTouchSprite, iTween.Hash("x",0,"y",0,"easeType", iTween.EaseType.easeInBack, "time",1.2));
		}
    }

	//called on load next scene callback
	void loadNextScene(){
		// Activation is left to Update, which starts activateNextScene on a later frame.
		shouldLoadNextScene = true;
		
		// Find returns null for a missing name, so background_<index+1> must exist when a forward
		// move ends.
		background_new = GameObject.Find ("background_"+(sceneLetterIndex+1));
		background_new.transform.position = new Vector3(0,0,0);
		
		backgrounds = GameObject.FindGameObjectsWithTag("delete");
			for(int i = 0; i < backgrounds.Length; i++){
				Destroy(backgrounds[i]);
				backgrounds[i] = null;
			}
		
		// sceneLetterIndex has not stepped yet, so this names the letter that was in the center,
		// now shown in the left slot.
		leftTouchSprite.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex];
		leftTouchSprite.transform.localScale = sideLetterScale;
		
		letter_mid = GameObject.Find("midSprite_" +sceneLetterIndex);
		Destroy(letter_mid);
		letter_mid = null;
		
		// tweening is cleared here, but taps stay blocked until activateNextScene sets
		// sceneLoaded.
		Resources.UnloadUnusedAssets();
		AnimationController.tweening = false;		
	}
	
	void loadPreviousScene(){
		// Mirror of loadNextScene: background index-1 is pinned and the right slot shows the
		// letter that left the center.
		shouldLoadPreviousScene = true;
		
		background_new = GameObject.Find ("background_"+(sceneLetterIndex-1));
		background_new.transform.position = new Vector3(0,0,0);
		
		
		backgrounds = GameObject.FindGameObjectsWithTag("delete");
			for(int i = 0; i < backgrounds.Length; i++){
				Destroy(backgrounds[i]);
				backgrounds[i] = null;
			}
		
		
		rightTouchSprite.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex];
		rightTouchSprite.transform.localScale = sideLetterScale;
		
		letter_mid = GameObject.Find("midSprite_" +sceneLetterIndex);
		Destroy(letter_mid);
		letter_mid = null;
		
		Resources.UnloadUnusedAssets();
		AnimationController.tweening = false;
		
		
    }//end of loadPreviousScene
	
	/// <summary>
	/// Releases the held load, waits for the frame's end and reopens taps. This object then returns
	/// from the center to the right slot at side scale, showing the letter two ahead or
	/// spriteImages[0]. The preview is hidden by zero scale, and index and level step last, so the
	/// steps above use the old index: from index 1 the slot shows spriteImages[3] and index becomes
	/// 2.
	/// </summary>
	IEnumerator activateNextScene(){
	    async.allowSceneActivation = true;
	    async = null;
	    
	    yield return new WaitForEndOfFrame();
	    sceneLoaded = true;
	    
	    this.gameObject.GetComponent<SpriteRenderer>().sprite = spriteImages[0];
	    this.gameObject.transform.localScale = sideLetterScale;
	    this.gameObject.transform.position = rightLetterPosition;
	    if(sceneLetterIndex < (spriteImages.Length-2)){
		this.gameObject.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex + 2];
	    }
	    
	    rightSprite.transform.localScale = Vector3.zero;
	    
	    sceneLetterIndex ++;
	    loadedLevel ++;
	}
	
	/// <summary>
	/// Mirror for the backward move: left slot, letter two back, index and level step down.
	/// </summary>
	IEnumerator activatePreviousScene(){
	   async.allowSceneActivation = true;
	   async = null;
	    
	   yield return new WaitForEndOfFrame();
	   sceneLoaded = true;
	    
	   this.gameObject.GetComponent<SpriteRenderer>().sprite = spriteImages[0];
	   this.gameObject.transform.localScale = sideLetterScale;
	   this.gameObject.transform.position = leftLetterPosition;
		if(sceneLetterIndex > 2){
		this.gameObject.GetComponent<SpriteRenderer>().sprite = spriteImages[sceneLetterIndex - 2];
	   }
	    
	   leftSprite.transform.localScale = Vector3.zero;
	   
	   sceneLetterIndex --;
	   loadedLevel --; 
       }
} // end of PositionController
