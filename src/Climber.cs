/*
 * Moves the climber with its own physics while it is not climbing. Each FixedUpdate starts force
 * from gravity, then probes layer 8 with rays for contacts. It adds walking, jump and jump-off
 * forces, then integrates velocity and position directly on the transform. DoClimb and DoNoClimb,
 * called from ArmHolder and ForceTest, turn this off and on and swap which MouseLook axes the
 * camera and the body use.
 */
using UnityEngine;


public class Climber : MonoBehaviour {
	//Surface stuff
	public ForceTest forcetest;
	/// <summary>
	/// Set by DoClimb; while true, FixedUpdate does no movement at all.
	/// </summary>
	bool climbing;
	
	//General Forces
	public Vector3 force;
	public Vector3 velocity;
	public bool dojump;
	/// <summary>
	/// One-shot flag: QueueJumpOff sets it and the next FixedWalk consumes it.
	/// </summary>
	bool dojumpoff;
	
	public float radius = 1.03f;

	//Restoration Force
	public float restorationamount = 100.0f;
	//movement and jump forces
	public float maxforce = 409.0f;
	public float jumpforce = 1000.0f;
	public float jumpoffforce = 1000.0f;
	//Velocity Stuff
	public float maxhorizontalvelocity = 10.0f;
	public float maxverticalvelocity = 1000.0f;
	//ground forces
	public float moveforce = 20.0f;
	//Drag
	public float drag = 0.1f;
	
	//Other forces
	public Vector3 gravity_force = new Vector3(0, -20.0f, 0);
	
	//Ellipso Shape
	public float ellipsehorizontalfraction = 0.5f;
	
	
	public bool IsClimbing() {
		return climbing;
	}
	
	public void DoClimb()
	{
		climbing = true;
		//Disable Camera Rotation
		Camera.mainCamera.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.None;
		GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseXAndY;
		
	}
	
	public void DoNoClimb()
	{
		climbing = false;
		//Enable Camera Rotation
		Camera.mainCamera.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
	}
	
	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position, radius);
		Gizmos.color = Color.red;
		Gizmos.DrawRay(transform.position, force);
		Gizmos.color = Color.yellow;
		Gizmos.DrawRay(transform.position, velocity);
	}
	
	public void QueueJumpOff() {
		dojumpoff = true;
	}
	
	// Use this for initialization
	void Start () {
		climbing = false;
		velocity = Vector3.zero;
		force = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate()
	{
		if(climbing)
		{
		}
		else
		{
			// Force is rebuilt each step from gravity, then contact forces replace it and walking
			// adds to it.
			force = gravity_force;
			FixedWalk();
			FixedIntegrate();
		}
	}
	
	
	
	void FixedClimb()
	{
		
	}


	
	void FixedWalk()
	{
		bool v = false;//Vertical or Horizontal collision

		// On Ground physics
		bool ground = false;
		
		//down
		Ray ray = new Ray(this.transform.position, Vector3.down);
		RaycastHit hit;
		// The down ray reaches only radius, and 1 << 8 limits hits to layer 8; a hit removes
		// velocity along the contact and marks ground, which is what allows jumping.
		if(Physics.Raycast(ray, out hit, radius, 1 << 8))
		{
			//Calculate force magnitude
			Vector3 restorationdirection = this.transform.position - hit.point;
			float restorationmagnitude = Mathf.Max(0.1f, restorationdirection.magnitude);

			velocity -= Vector3.Project(velocity, restorationdirection);
			//Apply Force
			force = restorationdirection * restorationamount / restorationmagnitude;
			v = true;
			ground = true;
		}
		for(int i = 0; i < 10; i++) {
		//Ellipso Rays
			//All Vectors
			Vector3 findellipso = Random.onUnitSphere;
			// Only x and z are squashed, so the reach varies with direction: a horizontal ray
			// reaches radius*0.5 and a vertical ray the full radius, which gives an ellipsoid
			// probe.
			Vector3 ellipsovector = new Vector3(findellipso.x * ellipsehorizontalfraction, findellipso.y, findellipso.z * ellipsehorizontalfraction);
			float ellipsomagnitude = radius * ellipsovector.magnitude;
			Ray ellipsoray = new Ray(this.transform.position, findellipso);
			RaycastHit ellipsohit;
			if(Physics.Raycast(ellipsoray, out ellipsohit, ellipsomagnitude, 1 << 8))
			{
				Vector3 restorationdirection = this.transform.position - ellipsohit.point;
				float restorationmagnitude = Mathf.Max(0.1f, restorationdirection.magnitude);
				
				// Each hit replaces force rather than adding to it, so only the last contact found
				// this step survives, plus whatever input adds later.
				force = restorationdirection * restorationamount / restorationmagnitude;
				v = true;
			}

		}
		//Circular rays
		for(int i = 0; i < 5; i++) {
			// Five random horizontal rays of length radius * ellipsehorizontalfraction; like the
			// down ray, these also cancel velocity into the wall.
			float randomangle = Random.Range(0, 2 * Mathf.PI);
			Ray ellipsoray = new Ray(this.transform.position, new Vector3(Mathf.Cos(randomangle), 0, Mathf.Sin(randomangle)));
			RaycastHit ellipsohit;
			if(Physics.Raycast(ellipsoray, out ellipsohit, radius * ellipsehorizontalfraction, 1 << 8))
			{
				Vector3 restorationdirection = this.transform.position - ellipsohit.point;
				float restorationmagnitude = Mathf.Max(0.1f, restorationdirection.magnitude);
				
				velocity -= Vector3.Project(velocity, restorationdirection);
				
				force = restorationdirection * restorationamount / restorationmagnitude;
				v = true;
			}
		}

		
		
		FixedWalkInput();
		if(ground && Input.GetButton("Jump"))
		{
			force += Vector3.up * jumpforce;
		}
		
		if(dojumpoff)
		{
			dojumpoff = false;
			
			force += Camera.main.transform.forward * jumpoffforce;
		}
		
		// With drag 0.1, 90% of velocity is kept each step, before FixedIntegrate adds this step's
		// force.
		velocity = velocity * (1f - drag);
	}
	
	void FixedWalkInput()
	{
		Vector3 horizvel = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		if(horizvel != Vector3.zero)
		{
			// Input is normalized, then rescaled by the square of its length capped at 1: half a
			// stick (0.5) gives 0.25 of moveforce, and diagonal keys (length about 1.41) give 1.
			float sq = horizvel.magnitude;
			horizvel = horizvel / sq;
			sq = Mathf.Min(1, sq);
			sq = sq * sq;
			horizvel = horizvel * sq;
		}
		
		
		// Rotating by the body's rotation makes input relative to where the body faces.
		force += transform.rotation * horizvel * moveforce;
	}
	
	void FixedIntegrate()
	{
		// The total force is capped before integrating; with the default values, a 1000 jump is
		// clipped to 409.
		if(force.magnitude > maxforce) {
			force = force.normalized * maxforce;
		}
		velocity += force * Time.fixedDeltaTime;
		
		
		
		// Vertical and horizontal parts are clamped separately, so fall speed and ground speed
		// have their own limits.
		Vector3 verticalvelocity = Vector3.Project(velocity, Vector3.up);
		Vector3 horizontalvelocity = velocity - verticalvelocity;
		
		
		
		if(verticalvelocity.magnitude > maxverticalvelocity)
		{
			verticalvelocity = verticalvelocity.normalized * maxverticalvelocity;
		}
		if(horizontalvelocity.magnitude > maxhorizontalvelocity)
		{
			horizontalvelocity = horizontalvelocity.normalized * maxhorizontalvelocity;
		}
		velocity = horizontalvelocity + verticalvelocity;
		
		// Position is written straight to the transform, not moved through a physics body.
		transform.position += velocity * Time.fixedDeltaTime;
	}
	
	
	
	
	
	
}
