/*
 * Opens the rating page when tapped, only while FBMenu's button is enabled with no wrong or
 * success popup; RateReviewEnable is set first, which StartPlay reads to ignore play taps.
 */
using UnityEngine;

public class RateReview : MonoBehaviour {

	public SpriteRenderer fbButton;
	
	void Start () {
	
	}

	void Update () {
	
	}
	
	void OnMouseUp(){
		Debug.Log("111111111111");
		Debug.Log("22222 = " + fbButton.GetComponent<FBMenu>().FbButtonEnable);
		Debug.Log("3333333 = " + fbButton.GetComponent<FBMenu>().WrongButtonEnable);
		Debug.Log("444444 = " + fbButton.GetComponent<FBMenu>().SuccessFBEnabled);

		if(fbButton.GetComponent<FBMenu>().FbButtonEnable == true && fbButton.GetComponent<FBMenu>().WrongButtonEnable == false && fbButton.GetComponent<FBMenu>().SuccessFBEnabled == false){
			fbButton.GetComponent<FBMenu>().RateReviewEnable = true;
			Debug.Log("Open Rate and Review");
			GetComponent<gotoRatePage>().GotoRatePage();

		}
	}
}
