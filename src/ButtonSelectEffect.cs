using UnityEngine;

public class ButtonSelectEffect : MonoBehaviour {

	public SpriteRenderer normal;
	public SpriteRenderer selected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the pressed sprite while held. Release always restores the normal sprite.
	/// </summary>
	void OnMouseDown()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();
		sr.sprite = selected.sprite;
		Debug.Log ("Selected");
	}
	void OnMouseUp()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();
		sr.sprite = normal.sprite;
		Debug.Log("Normal");
	}
}
