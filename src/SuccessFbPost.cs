/*
 * Shows the success popup with its buttons and texts when tapped while FBMenu's button is enabled
 * and no wrong popup is up; RateReviewEnable makes StartPlay ignore play taps meanwhile.
 */
using UnityEngine;

public class SuccessFbPost : MonoBehaviour {
	public SpriteRenderer fbButton;
	public SpriteRenderer successPopUp;
	public SpriteRenderer popUp;
	public SpriteRenderer yesButton;
	public SpriteRenderer noButton;
	public SpriteRenderer closeButton;
	public GUIText text1;
	public GUIText text2;

	void Start () {
		successPopUp.gameObject.SetActive(false);
	
	}

	void Update () {
	
	}

	void OnMouseUp(){
		if(fbButton.GetComponent<FBMenu>().FbButtonEnable == true && fbButton.GetComponent<FBMenu>().WrongButtonEnable == false){
			fbButton.GetComponent<FBMenu>().RateReviewEnable = true;
		
			successPopUp.gameObject.SetActive(true);
			popUp.GetComponent<Renderer>().enabled = true;
			yesButton.GetComponent<Renderer>().enabled = true;
			noButton.GetComponent<Renderer>().enabled = true;
			closeButton.GetComponent<Renderer>().enabled = true;
			text1.GetComponent<GUIText>().enabled = true;
			text2.GetComponent<GUIText>().enabled = true;
			
			// Font size scales with screen height from 22 at 480 pixels, so 960 pixels gives 44.
			text1.GetComponent<GUIText>().fontSize = (int)(22f * Screen.height/480f);
			text2.GetComponent<GUIText>().fontSize = (int)(22f * Screen.height/480f);
		}

	}
}
