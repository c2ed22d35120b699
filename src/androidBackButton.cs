using UnityEngine;

/// <summary>
/// Holds the build's flags and the screen's width in world units, which the letter and puzzle
/// scripts read. Each scene that reads quadWidth holds one.
/// </summary>
public class androidBackButton : MonoBehaviour {

	public static bool freeVersion = true;
	public static bool postedOnFb = false;
	public static float quadWidth;

	void Awake () {
		quadWidth = Camera.main.orthographicSize * 2f * Screen.width / Screen.height;
	}
}
