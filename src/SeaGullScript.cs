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
		// theta grows by dtheta radians per second, so the target circles the climber.
		theta += Time.fixedDeltaTime * dtheta;
		Vector3 v1 = new Vector3(Mathf.Cos(theta), 0.0f, Mathf.Sin(theta));
		Vector3 v2 = climber.position + new Vector3(0.0f, height, 0.0f) + radius*v1;
		// Spring-like pull: force grows with distance to the point on the circle at the given
		// height.
		head.AddForce( (v2 - transform.position) *  attractionamount);
		Vector3 x = Vector3.Cross(v1, Vector3.up);
		Vector3 z = transform.forward;
		// Torque turns the forward axis toward the tangent of the circle.
		Vector3 torque = Vector3.Cross(z, x);
		head.AddTorque(torque * torqueamount);
	}
}
