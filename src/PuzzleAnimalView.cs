using UnityEngine;

/// <summary>
/// Awake shows the free or paid container before any Start runs.
/// </summary>
public class PuzzleAnimalView : MonoBehaviour {
	
	public GameObject freeContainer;
	public GameObject paidContainer;

	// Use this for initialization
	void Start () {
	
	}
	
	void Awake(){
		if(androidBackButton.freeVersion){

			freeContainer.SetActive(true);
			paidContainer.SetActive(false);
		}else if(androidBackButton.freeVersion == false){
			freeContainer.SetActive(false);
			paidContainer.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
