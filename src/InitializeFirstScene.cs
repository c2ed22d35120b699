using UnityEngine;
using System.Collections;

/// <summary>
/// In the letters scene: loads letter 1's scene additively and unlocks navigation once it is in.
/// Also holds the letter scenes' ad counters and the animal name's places.
/// </summary>
public class InitializeFirstScene : MonoBehaviour {

	public static bool adRequestSent = false;
	public static int forAdCount = 0;

	public static Vector3 animalNamePositionInScreen;
	public static Vector3 animalNamePositionOutScreen;

	void Awake () {
		// Near the top of the screen, and above its top edge.
		animalNamePositionInScreen = new Vector3(0f, Camera.main.orthographicSize - 1.5f, 0f);
		animalNamePositionOutScreen = new Vector3(0f, Camera.main.orthographicSize + 2f, 0f);
	}

	void Start () {
		StartCoroutine(loadFirstLetter());
	}

	IEnumerator loadFirstLetter(){
		// Letter 1 is build index 2, PositionController.loadedLevel's starting value.
		yield return Application.LoadLevelAdditiveAsync(2);
		PositionController.sceneLoaded = true;
	}
}
