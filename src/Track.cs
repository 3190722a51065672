/*
 * Couples this object and head at a fixed offset every frame. track moves this object onto the
 * head, reversetrack moves the head onto this object, and trackrotation copies rotation in the
 * same direction. ArmHolder and ForceTest flip these flags on grab and release.
 */
using UnityEngine;

public class Track : MonoBehaviour {
	public GameObject head;
	public bool track;
	public bool reversetrack;
	public bool trackrotation;
	public Vector3 offset = Vector3.zero;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(track) {
			transform.position = head.transform.position + offset;
			if(trackrotation) {
				transform.rotation = head.transform.rotation;
			}
		} if (reversetrack) {
			head.transform.position = transform.position - offset;
			if(trackrotation) {
				head.transform.rotation = transform.rotation;
			}
		}
	}
}
