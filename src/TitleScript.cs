/*
 * Loads the scene named main on a left mouse click.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
			Application.LoadLevel("main");
	}
}
