/*
 * Drives a tap-to-morph toggle: a tap on this object plays its forward animation, or, once that
 * has finished, plays the reverse and slides the shared name label off screen. The state lives in
 * static fields, so every instance shares one toggle, and Start resets it. The completion handlers
 * reopen the toggle. In the free build, taps also count toward banner and interstitial ads.
 * playAnimalName and playAnimalSound set the label and play clips but are not called from here.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

    /// <summary>
    /// Shared by all instances: true means the next accepted tap plays forward, and false means it
    /// plays reverse.
    /// </summary>
    public static bool forward = true;
    public static bool tweening = false;
    public static bool forwardAnimationCompleted = false;   //To deal with Delay after pressing a button in Easy Way
    public static bool reverseAnimationCompleted = true;
    public static bool forwardAnimationCompleted_afterClick = true;  //To Deal with Delay afte a Completed Animation upon repetetive taps in Hard Way?
    /// <summary>
    /// Reassigned on each accepted tap to the tapped object's Animator.
    /// </summary>
    public static Animator anim;

	public string animalName;

    public AudioClip letterSound;
    public AudioClip morphingSound;
    public AudioClip nameSound;
    public AudioClip animalSound;
    /// <summary>
    /// Static copy of nameSound taken in Start, so it holds the clip of whichever instance started
    /// last.
    /// </summary>
    public static AudioClip nameSound1;

    // Use this for initialization
	void Start () {

        if (letterSound) {
            AudioSource.PlayClipAtPoint(letterSound, transform.position);
        }
        forward = true;
        tweening = false;
        forwardAnimationCompleted = false;
        reverseAnimationCompleted = true;
        forwardAnimationCompleted_afterClick = true;
        nameSound1 = nameSound;

    }

    void OnMouseUp()
    {
        // Taps are dropped while a tween runs or list mode is on, so these taps also do not count
        // toward ads.
        if (tweening || PositionController.listMode)
            return;
        
        if (androidBackButton.freeVersion && !androidBackButton.postedOnFb)
        {
            Debug.Log("Sending Ad Request");

            if (!InitializeFirstScene.adRequestSent)
            {
                // Banner will be visible from start.
                Debug.Log("request sent for banner");
                InitializeFirstScene.adRequestSent = true;
                GoogleMobileAdsScript.RequestBanner();
                GoogleMobileAdsScript.bannerView.Show();
                GoogleMobileAdsScript.RequestInterstitial();
            }

            InitializeFirstScene.forAdCount++;    

            // Counting from zero, the third tap requests an interstitial and the seventh shows it
            // and resets the count, so one shows every seven taps.
            if (InitializeFirstScene.forAdCount == 3)
            {
                GoogleMobileAdsScript.RequestInterstitial();
            }

            if (InitializeFirstScene.forAdCount >= 7)
            {
                InitializeFirstScene.forAdCount = 0;
                GoogleMobileAdsScript.ShowInterstitial();
            }
        }

        anim = GetComponent<Animator>();

        if (forward)
        {
            // A forward tap is accepted only after the previous reverse has finished; otherwise it
            // is ignored and forward stays true.
            if (reverseAnimationCompleted)
            {
                forwardAnimationCompleted_afterClick = false;
                anim.Play("forwardAnimation");
                if (morphingSound)
                {
                    // Played at volume 5 here, while the reverse morph uses the default volume.
                    AudioSource.PlayClipAtPoint(morphingSound, transform.position, 5.0f);
                }
                reverseAnimationCompleted = false;
                forward = !forward;
            }
        }

        else if (forwardAnimationCompleted)
        {
            anim.Play("reverseAnimation");
            // Cleared so that onReverseAnimationCompleted replays the letter sound for this
            // tap-started reverse.
            PositionController.reverseFromPosition = false;

            iTween.MoveTo(PositionController.animalName, iTween.Hash("y", InitializeFirstScene.animalNamePositionOutScreen.y, "time", 0.5f, "easeType", "easeInBack"));

            if (morphingSound)
            {
                AudioSource.PlayClipAtPoint(morphingSound, transform.position);
            }
            forwardAnimationCompleted = false;  //For preventing multiple clicks from starting animation
            forward = !forward;
        }
        
    }

    void playAnimalName()
    {
        PositionController.animalName.GetComponentInChildren<TextMesh>().text = animalName;
        iTween.MoveTo(PositionController.animalName, iTween.Hash("y", InitializeFirstScene.animalNamePositionInScreen.y, "time", 0.5f, "easeType", "easeOutBack"));
        iTween.PunchRotation(PositionController.animalName, iTween.Hash("z", 20, "time", 2f));

        if (nameSound)        
            AudioSource.PlayClipAtPoint(nameSound, transform.position);    
    }


    void playAnimalSound()
    {
        if (animalSound)
        {

            AudioSource.PlayClipAtPoint(animalSound, transform.position);

        }
    }

    void onforwardAnimationCompleted()
    {
        Debug.Log("forward completed:)");
        forwardAnimationCompleted = true;
        forwardAnimationCompleted_afterClick = true;
    }

    void onReverseAnimationCompleted()
    {

        Debug.Log("reverse completed:)");
		// Reopens forward taps; the letter sound is skipped when reverseFromPosition is set or a
		// tween is running.
		reverseAnimationCompleted = true;
        if (!PositionController.reverseFromPosition)        
            if (letterSound&& !AnimationController.tweening)
                AudioSource.PlayClipAtPoint(letterSound, transform.position);
    }
}
