/*
 * Toggles the scroll list with a 1.5-second slide and mirrors its state in
 * PositionController.listMode, which blocks carousel taps while the list is out.
 */
using UnityEngine;

public class ShowList : MonoBehaviour {
	
	public Sprite hoverButton;
	public Sprite simpleButton;
	public static GameObject list;
	public static GameObject listTouch;
	
	public static Vector3 spritePositionListmode;
	public static Vector3 spritePositionNoListmode;

	public static float listPositionListMode;
	public static float listPositionNoListMode;

	void Start () {

		spritePositionListmode = new Vector3(0f, 0f, -1f);
		spritePositionNoListmode = new Vector3(0f, 0f, 1f);
	
		// Both x positions scale with quad width; with quadWidth 360 they are -28.4 and -44.5, so
		// opening slides the list 16.1 units right.
		listPositionListMode = (androidBackButton.quadWidth * 28.4f)/-360f;
		listPositionNoListMode = (androidBackButton.quadWidth * 44.5f)/-360f;

		list = GameObject.Find("ScrollList");
		listTouch = GameObject.Find("listTouchSprite");
		list.transform.position = new Vector3(listPositionNoListMode,list.transform.position.y,list.transform.position.z);

	}
	
	void OnMouseDown () {
		this.GetComponent<SpriteRenderer>().sprite = hoverButton;
	}
	
	void OnMouseUp () {
		this.GetComponent<SpriteRenderer>().sprite = simpleButton;
		if(PositionController.listMode == false){
			iTween.MoveTo(list, iTween.Hash("x",listPositionListMode, "time",1.5));
			PositionController.listMode = true;
			// The list's touch target moves to z -1 while open and back to z 1 when closed.
			listTouch.transform.position = spritePositionListmode;
		}
		else{
			iTween.MoveTo(list, iTween.Hash("x", listPositionNoListMode, "time",1.5));
			PositionController.listMode = false;
			listTouch.transform.position = spritePositionNoListmode;
		}
	}
}
 // end of showlist
