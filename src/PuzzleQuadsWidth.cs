/*
 * Sizes each answer quad to half the quad width and puts tags 0, 2, 4 in a left column and 1, 3, 5
 * in a right one at a quarter width; with quadWidth 8, scale is 4 at x -2 or 2. Taps pass the tag
 * to Puzzle.checkAnswer.
 */
using UnityEngine;

public class PuzzleQuadsWidth : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//change the width and position of the quads


	this.transform.localScale = new Vector3(androidBackButton.quadWidth/2.0f, this.transform.localScale.y, 0.5f);

	if(int.Parse(this.tag) == 0 || int.Parse(this.tag) == 2 || int.Parse(this.tag) == 4){
		this.transform.position = new Vector3(((androidBackButton.quadWidth/4.0f)*-1f), this.transform.position.y, 0.5f);
	}else if(int.Parse(this.tag) == 1 || int.Parse(this.tag) == 3 || int.Parse(this.tag) == 5){
	this.transform.position = new Vector3(((androidBackButton.quadWidth/4.0f)), this.transform.position.y, 0.5f);
	}

	}

	void OnMouseUp () {
		Puzzle.checkAnswer(int.Parse(this.tag));
	}
}
