/*
 * Closes the wrong popup when tapped, re-enables FBMenu's button and reruns its parental check,
 * only while no popup button is active.
 */
using UnityEngine;

public class ShowPopUpAgain : MonoBehaviour {
	
	public SpriteRenderer fbButton;
	public SpriteRenderer closeButton;

	void Start () {
	
	}

	void Update () {
	
	}
	
	void OnMouseUp(){
		if(fbButton.GetComponent<FBMenu>().WrongButtonEnable == true && fbButton.GetComponent<FBMenu>().PopUpButtonEnable == false){
			fbButton.GetComponent<FBMenu>().WrongButtonEnable = false;
			fbButton.GetComponent<FBMenu>().FbButtonEnable = true;
			closeButton.GetComponent<CloseWrongPopUp>().ClosePopUp();
			fbButton.GetComponent<FBMenu>().CheckParentalControl();
		}
	}
}
