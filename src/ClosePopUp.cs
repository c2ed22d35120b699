/*
 * Closes the parental-gate popup on tap. It resets the FBMenu flags so the Facebook button works
 * again, hides the popup sprite, OK button, digit texts, prompt text and this close button, and
 * clears the typed answer. ShowPopUp turns the same renderers back on while keeping
 * ParentPopUpMain inactive.
 */
using UnityEngine;

public class ClosePopUp : MonoBehaviour {

	public SpriteRenderer popup;
	public SpriteRenderer okButton;		
	public GUIText digit4;			
	public GUIText digit7;			
	public GUIText text;

	public SpriteRenderer fbButton;

	// Use this for initialization
	void Start () {
		Debug.Log ("Close Button Clicked");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		fbButton.GetComponent<FBMenu>().ParentPopUpMain.SetActive (false);

		fbButton.GetComponent<FBMenu>().ParentControlStarted = false;
		fbButton.GetComponent<FBMenu>().FbButtonEnable = true;
		fbButton.GetComponent<FBMenu>().PopUpButtonEnable = false;
		fbButton.GetComponent<FBMenu>().CheckingParentalGate = false;
		fbButton.GetComponent<FBMenu>().RateReviewEnable = false;

		popup.GetComponent<Renderer>().enabled = false;
		popup.enabled = false;
		okButton.GetComponent<Renderer>().enabled = false;
		okButton.enabled = false;
		digit4.enabled = false;
		digit7.enabled = false;
		text.enabled = false;
		this.GetComponent<Renderer>().enabled = false;
		// Cleared so a reopened gate starts with an empty answer field.
		fbButton.GetComponent<FBMenu> ().stringToEdit = "";

		Debug.Log ("Button is clicked");
	}

	public void ShowPopUp(){

		// The popup is shown through its individual renderers rather than through ParentPopUpMain,
		// which stays inactive.
		fbButton.GetComponent<FBMenu>().ParentPopUpMain.SetActive (false);
		popup.GetComponent<Renderer> ().enabled = true;
		okButton.GetComponent<Renderer> ().enabled = true;
		digit4.enabled = true;			
		digit7.enabled = true;			
		text.enabled = true;
		this.GetComponent<Renderer> ().enabled = true;
	}
}
