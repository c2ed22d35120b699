/*
 * Loads level 1 when tapped: the load starts with activation held, both animators freeze and a
 * loading image fades in. Update notices readiness, loadingCompleted waits two seconds and fades a
 * quad in, and its callback loadScene lets the level activate. Taps are ignored while FBMenu's
 * parental gate, rate page or success popup is active.
 */
using UnityEngine;
using System.Collections;

public class StartPlay : MonoBehaviour {
	
	public Sprite playHover;
	public SpriteRenderer fbButton;

	private AsyncOperation async;
	private bool clicked;
	private bool loadReady;
	private GameObject loadingImage;
	
	void Start () {
		loadingImage = GameObject.Find("Loading");
	}

	void Update () {
	
		// With activation held, progress stops at 0.9, so this marks the load as ready, once.
		if(async != null && async.progress >= 0.9f && loadReady == false){
			loadReady = true;
			StartCoroutine(loadingCompleted());
		}
	}
	
	void OnMouseDown () {
		if(fbButton.GetComponent<FBMenu>().CheckingParentalGate == false && fbButton.GetComponent<FBMenu>().RateReviewEnable == false && fbButton.GetComponent<FBMenu>().SuccessFBEnabled == false){
			this.gameObject.GetComponent<SpriteRenderer>().sprite = playHover;
		}
	}
	
	void OnMouseUp () {
		Debug.Log("clicked");
		if(clicked == false && fbButton.GetComponent<FBMenu>().CheckingParentalGate == false && fbButton.GetComponent<FBMenu>().RateReviewEnable == false && fbButton.GetComponent<FBMenu>().SuccessFBEnabled == false){
			// clicked is never cleared, so one load at most starts here.
			clicked = true;
			async = Application.LoadLevelAsync(1);
			async.allowSceneActivation = false;
			GameObject bird = GameObject.Find("PlayAnimation");
			bird.GetComponent<Animator>().speed = 0;
			this.GetComponent<Animator>().speed = 0;
			loadingImage.transform.position = new Vector3(0, 0, -0.8f);
			iTween.FadeTo(loadingImage,iTween.Hash("alpha",1,"time",0.5f));
		}
		
	}
	
	IEnumerator loadingCompleted(){
		yield return new WaitForSeconds(2);
		GameObject fadeQuad = GameObject.Find("fadeQuad");
		// oncompletetarget sends the loadScene callback to this object rather than fadeQuad.
		iTween.FadeTo(fadeQuad,iTween.Hash("alpha",1,"time",0.5f, "oncomplete","loadScene","oncompletetarget",this.gameObject));
		fadeQuad.transform.position = new Vector3(0,0,-1);		
	}
	
	void loadScene(){
		Debug.Log("Load Complete");
		async.allowSceneActivation = true;
		async = null;
	}

}
