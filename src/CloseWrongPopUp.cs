using UnityEngine;

/// <summary>
/// The wrong-answer popup's close button: closes the popup and clears the gate's flags so the menu
/// answers again.
/// </summary>
public class CloseWrongPopUp : MonoBehaviour {

	public SpriteRenderer fbButton;

	void OnMouseUp () {
		FBMenu fbmenu = fbButton.GetComponent<FBMenu>();
		if (fbmenu.WrongButtonEnable) {
			ClosePopUp();
			fbmenu.WrongButtonEnable = false;
			fbmenu.ParentControlStarted = false;
			fbmenu.FbButtonEnable = true;
			fbmenu.PopUpButtonEnable = false;
			fbmenu.CheckingParentalGate = false;
			fbmenu.RateReviewEnable = false;
			fbmenu.stringToEdit = "";
		}
	}

	public void ClosePopUp () {
		fbButton.GetComponent<FBMenu>().WrongPopUpMain.SetActive(false);
	}
}
