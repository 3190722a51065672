/*
 * Turns an arm's trigger contact with a tagged hold into a grab. While the fire button is held and
 * ForceTest allows it, a CharacterJoint is added on the hold and linked to the forearm's
 * rigidbody. A grab puts the climber into climbing mode, releases the other arm, makes the torso
 * non-kinematic and reverses Track so the torso drives the head. Release removes that joint and
 * clears connectedto, which is what Grabbing reports.
 */
using UnityEngine;

public class ArmHolder : MonoBehaviour {
	public GameObject forearm;
	public GameObject connectedto;
	public GameObject climber;
	public GameObject torso;
	public ArmHolder otherarm;
	public ForceTest forcetest;

	public bool Grabbing()
	{
		return connectedto != null;
	}

	public void Release()
	{
		if (connectedto == null) return;
		connectedto.GetComponent<CharacterJoint>().connectedBody = null;
		connectedto.renderer.material.color = Color.black;
		Destroy(connectedto.GetComponent<CharacterJoint>());
		connectedto = null;
	}
	
	void OnTriggerEnter(Collider other) {
		if (connectedto != null) return;
		if (forcetest.cangrab &&  other.CompareTag("hold") && Input.GetButton("Fire1")) {
			CharacterJoint joint = other.GetComponent<CharacterJoint>();
			// A hold that already carries a joint is skipped, so a hold the other arm has taken
			// cannot be grabbed again.
			if (joint == null)
			{
				joint = other.gameObject.AddComponent<CharacterJoint>();
				joint.anchor = Vector3.zero;
				joint.connectedBody = forearm.rigidbody;
				connectedto = other.gameObject;
				connectedto.renderer.material.color = Color.yellow;
				
				if(other.name == "EndSphere"){
					Application.LoadLevel("End");
				}
				
				AudioManager.Grunt();
				
				torso.GetComponent<Rigidbody>().isKinematic = false;
	
				forcetest.climber.DoClimb();
				climber.GetComponent<ForceTest>().cangrab = false;
				// Release returns at once if the other arm holds nothing.
				otherarm.Release();
				
				Track track= torso.GetComponent<Track>();
				track.track = false;
				track.reversetrack = true;
				track.trackrotation = false;
				
				forcetest.cangrab = false;
			}
		}
	}
	
	void Start () {
		
	}
	
	void Update () {

	}
}
