/*
 * Steers a seagull around a circle of the given radius at a set height above the climber. Theta
 * advances by dtheta per second. The head is pulled toward the current circle point in proportion
 * to its distance, and a torque turns its forward direction toward the circle's tangent.
 */
using UnityEngine;

public class SeaGullScript : MonoBehaviour {
	
	public float theta;
	public float radius = 2.0f;
	public float dtheta = .1f;
	public Transform climber;
	public float height = 4.0f;
	public float attractionamount;
	public float torqueamount;
	public Rigidbody head;
	public HingeJoint leftwing;
	public HingeJoint rightwing;
	// Use this for initialization
	void Start () {
		theta = 0;
	}
	
	void FixedUpdate () {
		theta += Time.fixedDeltaTime * dtheta;
		Vector3 circledirection = new Vector3(Mathf.Cos(theta), 0.0f, Mathf.Sin(theta));
		Vector3 target = climber.position + new Vector3(0.0f, height, 0.0f) + radius*circledirection;
		head.AddForce( (target - transform.position) *  attractionamount);
		Vector3 tangent = Vector3.Cross(circledirection, Vector3.up);
		Vector3 torque = Vector3.Cross(transform.forward, tangent);
		head.AddTorque(torque * torqueamount);
	}
}
