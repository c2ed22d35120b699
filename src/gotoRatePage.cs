using UnityEngine;

/// <summary>
/// On the rate button. Called before the gate by RateReview, which opens the gate, and after a
/// right answer by CheckParentalGate, which opens the store's rating page.
/// </summary>
public class gotoRatePage : MonoBehaviour {

	public SpriteRenderer fbButton;

	public void GotoRatePage () {
		FBMenu fbmenu = fbButton.GetComponent<FBMenu>();
		if (fbmenu.CheckingParentalGate) {
			fbmenu.PopUpClose();
			Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
		} else {
			fbmenu.PostOnFb = false;
			fbmenu.CheckParentalControl();
		}
	}
}
