/*
 * While grabbing is allowed and fire is held, each physics step pushes every free forearm along
 * the camera's forward direction. Pressing fire re-enables grabbing. Pressing jump while either
 * arm grabs releases both arms, makes the torso kinematic, restores torso tracking, ends climbing
 * and queues a jump-off.
 */
using UnityEngine;

public class ForceTest : MonoBehaviour {
	public Camera maincam;
	public Climber climber;
	public float ForceAmount = 1.0f;
	public ForceMode fm = ForceMode.Acceleration;
	public Rigidbody armLowerL;
	public Rigidbody armLowerR;
	public ArmHolder armHolderL;
	public ArmHolder armHolderR;
	public GameObject torso;
	public bool cangrab = true;
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(cangrab)
			if(Input.GetButton("Fire1")) {
				// Scaling by fixedDeltaTime makes ForceAmount act per second rather than per step.
				Vector3 forcedirection = maincam.transform.forward * ForceAmount * Time.fixedDeltaTime;
				if(armHolderL.connectedto == null)
					armLowerL.AddForce(forcedirection, fm);
				if(armHolderR.connectedto == null)
					armLowerR.AddForce(forcedirection, fm);
			}
	}
	
	void Update() {
		if(Input.GetButtonDown("Fire1"))
			cangrab = true;
		if(armHolderL.Grabbing() || armHolderR.Grabbing())
		if(Input.GetButton("Jump")) {
			armHolderL.Release();
			armHolderR.Release();
			torso.GetComponent<Rigidbody>().isKinematic = true;
			Track track = torso.GetComponent<Track>();
			track.track = true;
			track.reversetrack = false;
			track.trackrotation = true;
			climber.DoNoClimb();
			climber.QueueJumpOff();
		}
	}
}
