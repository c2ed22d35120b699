/*
 * Checks a parental-gate answer when OK is tapped: it adds the two numbers shown in digit4 and
 * digit7 and compares the sum with the text typed into the FBMenu field. A match runs the Facebook
 * post or the rate page, chosen by FBMenu.PostOnFb, and closes both popups. A mismatch switches
 * FBMenu to its wrong-answer popup.
 */
using UnityEngine;

public class CheckParentalGate : MonoBehaviour {

	public GUIText digit4;
	public GUIText digit7;
	public string GateType;

	public SpriteRenderer RateButton;
	public SpriteRenderer fbButton;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		// Acts only while the gate popup is up and the wrong-answer popup is not.
		if (fbButton.GetComponent<FBMenu>().WrongButtonEnable==false && fbButton.GetComponent<FBMenu>().PopUpButtonEnable==true) {
		
			if(fbButton.GetComponent<FBMenu>().keyBoard!=null)
			{
				fbButton.GetComponent<FBMenu>().keyBoard.active = false;
				fbButton.GetComponent<FBMenu>().keyBoard.text = string.Empty;
			}

			int Number4;
			int Number7;
			int ans;
				
			// With digits 4 and 7 the expected answer is 11; text that does not parse counts as 0.
			int.TryParse (digit4.GetComponent<GUIText> ().text, out Number4);
			int.TryParse (digit7.GetComponent<GUIText> ().text, out Number7);
				
				
			Debug.Log (Number4 + " " + Number7);
				
			ans = Number4 + Number7;
				
			Debug.Log ("Total : " + ans);
				
			string UserAnswer = fbButton.GetComponent<FBMenu>().stringToEdit;
			Debug.Log ("Text Field Value : " + UserAnswer);
				
			int UserAns;
				
			int.TryParse (UserAnswer, out UserAns);
				
			if (UserAns == ans) {
				// true 
				Debug.Log ("its correct !");

				if(fbButton.GetComponent<FBMenu>().PostOnFb)
				{
					fbButton.GetComponent<FBMenu>().TrueParentalControl();
					Debug.Log("Run FB");
				}
				else
				{
					RateButton.GetComponent<gotoRatePage>().GotoRatePage();	
					Debug.Log("Run Rate");
				}

				// Whichever action ran, the gate is torn down and FbButtonEnable is restored so
				// the menu buttons work again.
				fbButton.GetComponent<FBMenu>().ParentPopUpMain.SetActive (false);
				fbButton.GetComponent<FBMenu>().WrongPopUpMain.SetActive (false);

				fbButton.GetComponent<FBMenu>().WrongButtonEnable = false;
				fbButton.GetComponent<FBMenu>().PopUpButtonEnable = false;
				fbButton.GetComponent<FBMenu>().FbButtonEnable = true;
				fbButton.GetComponent<FBMenu>().CheckingParentalGate = false;
				fbButton.GetComponent<FBMenu>().RateReviewEnable = false;


				} else {
				
				fbButton.GetComponent<FBMenu>().WrongPopUpMain.SetActive (false);
				fbButton.GetComponent<FBMenu>().WrongButtonEnable = true;
				fbButton.GetComponent<FBMenu>().PopUpButtonEnable = false;
				fbButton.GetComponent<FBMenu>().PopUpClose ();
				fbButton.GetComponent<FBMenu>().WrongPopUp ();

				}

		}
	}

}
