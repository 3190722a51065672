/*
 * Logs the name of anything colliding with this object, plus an extra line when that object is
 * named Torso.
 */
using UnityEngine;

public class EndScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
	}

	void OnCollisionEnter(Collision collision) {
		Debug.Log(collision.transform.name);
		if(collision.transform.name == "Torso")
		{
			Debug.Log("GMA AMOF AIWFO WMAOFIAW");
		}
    }
	

}
