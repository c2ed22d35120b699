/*
 * Swaps this object's sprite to the selected look on press and back to the normal look on release;
 * the press swap is skipped while FBMenu shows any popup.
 */
using UnityEngine;

public class ButtonSelectEffect2 : MonoBehaviour {
	
	public SpriteRenderer normal;
	public SpriteRenderer selected;
	public SpriteRenderer fbButton;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();

		FBMenu fbmenu = fbButton.GetComponent<FBMenu>();

		if (fbmenu.WrongButtonEnable == false && fbmenu.PopUpButtonEnable == false && fbmenu.RateReviewEnable == false 
		    && fbmenu.SuccessFBEnabled == false) {
			sr.sprite = selected.sprite;

		} 
		Debug.Log ("Selected");
	}
	void OnMouseUp()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();
		// Release restores the normal look even if the press swap was skipped.
		sr.sprite = normal.sprite;
		Debug.Log("Normal");
	}
}
