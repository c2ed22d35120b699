using UnityEngine;

/// <summary>
/// The FB button. Holds the popup flags that every menu script reads, opens the parental gate,
/// and shares the game once the gate is passed.
/// </summary>
public class FBMenu : MonoBehaviour {

	public bool FbButtonEnable = true;
	public bool WrongButtonEnable = false;
	public bool PopUpButtonEnable = false;
	public bool RateReviewEnable = false;
	public bool SuccessFBEnabled = false;
	public bool CheckingParentalGate = false;
	public bool ParentControlStarted = false;
	public bool PostOnFb = false;

	public string stringToEdit = "";
	public TouchScreenKeyboard keyBoard;

	public GameObject ParentPopUpMain;
	public GameObject WrongPopUpMain;
	public SpriteRenderer closeButton;

	void Update () {
		// The typed answer follows the keyboard while the gate is open.
		if (PopUpButtonEnable && keyBoard != null) {
			stringToEdit = keyBoard.text;
		}
	}

	void OnMouseUp () {
		if (FbButtonEnable && WrongButtonEnable == false && RateReviewEnable == false && SuccessFBEnabled == false) {
			PostOnFb = true;
			CheckParentalControl();
		}
	}

	/// <summary>
	/// Opens the gate with two new digits and an empty answer.
	/// </summary>
	public void CheckParentalControl () {
		if (FbButtonEnable == false)
			return;

		FbButtonEnable = false;
		CheckingParentalGate = true;
		ParentControlStarted = true;
		PopUpButtonEnable = true;

		ClosePopUp gate = closeButton.GetComponent<ClosePopUp>();
		gate.digit4.text = Random.Range(1, 10).ToString();
		gate.digit7.text = Random.Range(1, 10).ToString();
		stringToEdit = "";
		keyBoard = TouchScreenKeyboard.Open("");
		gate.ShowPopUp();
	}

	/// <summary>
	/// Hides the gate's elements. The flags are left to the caller.
	/// </summary>
	public void PopUpClose () {
		ClosePopUp gate = closeButton.GetComponent<ClosePopUp>();
		gate.popup.GetComponent<Renderer>().enabled = false;
		gate.okButton.GetComponent<Renderer>().enabled = false;
		gate.digit4.enabled = false;
		gate.digit7.enabled = false;
		gate.text.enabled = false;
		closeButton.GetComponent<Renderer>().enabled = false;
	}

	public void WrongPopUp () {
		WrongPopUpMain.SetActive(true);
	}

	/// <summary>
	/// Right answer on the FB gate: shares the game's store page and stops the ads.
	/// </summary>
	public void TrueParentalControl () {
		PopUpClose();
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		androidBackButton.postedOnFb = true;
	}
}
