/*
 * Spins the object every frame by rotation degrees per second.
 */
using UnityEngine;

public class ConstantRotation : MonoBehaviour {
	public Vector3 rotation = new Vector3(0, 1, 0);
	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(rotation * Time.deltaTime);
	}
}
