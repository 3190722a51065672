/*
 * xUnit tests that drive the game as the console host does, one Game.Frame call per typed line,
 * and check the status lines, the scene objects and whatever the stubs print. Run swaps Console
 * output for a string writer, so sounds, gizmos and logs land in the same text as the status
 * lines, in the order they happen. Load builds a level and runs one empty frame, so the new
 * scripts have had Awake and Start and no button from an earlier test is still held.
 * GameObject.all, the Input state and Game's fields are static, so each test starts with Load.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	static string Run(params string[] lines) {
		StringWriter output = new();
		Console.SetOut(output);
		foreach (string line in lines)
			output.WriteLine(Game.Frame(line));
		return output.ToString();
	}
	static string[] Repeat(string line, int frames) => Enumerable.Repeat(line, frames).ToArray();
	static void Load(string level) {
		Application.LoadLevel(level);
		Game.Build();
		Run("");
	}
	static Transform Find(string name) => GameObject.all.Find(g => g.name == name).transform;
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f);
	static Transform Climber => Game.climber.transform;
	/// <summary>
	/// Placing the arm on the object makes the next Physics.Step find the overlap and send
	/// OnTriggerEnter in the same frame as the line's input.
	/// </summary>
	static string Touch(ArmHolder arm, string name, string line) {
		arm.transform.position = Find(name).position;
		return Run(line);
	}

	[Fact]
	public void ClickOnTheTitleStartsTheGame() {
		Load("Title");
		Assert.StartsWith("Title", Run(""));
		Assert.StartsWith("main", Run("Fire1"));
	}

	[Fact]
	public void WalkingStandsOnTheGroundStopsAtTheWallAndFallsOffTheEdge() {
		Load("main");
		Run(Repeat("Vertical=1", 30));
		Assert.True(Climber.position.z > 1.65f);
		Run(Repeat("Vertical=1", 120));
		Assert.InRange(Climber.position.z, 1.5f, 2.7f);
		Assert.InRange(Climber.position.y, 0.9f, 1.4f);
		// z = -12 lies past the ground, which reaches from -10 to 10, so nothing stops the fall.
		Climber.position = new Vector3(0, 1, -12);
		Run(Repeat("", 50));
		Assert.True(Climber.position.y < -1);
	}

	[Fact]
	public void AWallOutsideTheEllipsoidDoesNotPushTheClimber() {
		Load("main");
		// The wall's front face is at z = 3.0, 0.8 ahead of this position.
		Climber.position = new Vector3(0, 1, 2.2f);
		Run(Repeat("", 100));
		Assert.InRange(Climber.position.z, 2.0f, 2.4f);
	}

	[Fact]
	public void MouseXTurnsTheClimberAndMouseYTiltsTheCamera() {
		Load("main");
		// Yaw 90 turns the body's forward to (1, 0, 0); pitch 30 then lifts the camera's local
		// forward to (0, 0.5, 0.87), which the body's yaw carries to (0.87, 0.5, 0).
		Run("Mouse X=90", "Mouse Y=30");
		Near(new Vector3(1, 0, 0), Climber.forward);
		Near(new Vector3(0.87f, 0.5f, 0), Camera.main.transform.forward);
	}

	[Fact]
	public void Fire1PushesTheFreeForearmsAlongTheView() {
		Load("main");
		// The button stays held across the three lines, so the Input stub reports a press only in
		// the first.
		Run("Mouse X=90", "Fire1", "Fire1", "Fire1");
		Near(new Vector3(0.6f, 0, 0), Game.left.forearm.rigidbody.velocity);
		Near(new Vector3(0.6f, 0, 0), Game.right.forearm.rigidbody.velocity);
	}

	[Fact]
	public void GrabbingAHoldClimbsAndTheNextGrabLetsTheFirstGo() {
		Load("main");
		Assert.Contains("sound grunt", Touch(Game.left, "Hold1", "Fire1"));
		Assert.Equal(Color.yellow, Find("Hold1").gameObject.renderer.material.color);
		Assert.False(Find("Torso").gameObject.rigidbody.isKinematic);
		Find("Torso").position += Vector3.up;
		Vector3 held = Climber.position;
		Assert.Contains("climbing", Run("Mouse Y=30"));
		Near(held + Vector3.up, Climber.position);
		Assert.True(Climber.forward.y > 0.4f);
		Assert.Equal(0, Camera.main.transform.localRotation.x);

		// The blank line releases Fire1, so the next line's Fire1 is a fresh press.
		Run("", "Fire1");
		Touch(Game.right, "Hold2", "Fire1");
		Assert.Equal("Hold2", Game.right.connectedto.name);
		Assert.Null(Game.left.connectedto);
		Assert.Equal(Color.black, Find("Hold1").gameObject.renderer.material.color);
	}

	[Fact]
	public void NoGrabWithoutFire1OrOfAnUntaggedObjectOrOfTheOtherHandsHold() {
		Load("main");
		Touch(Game.left, "Hold2", "");
		Touch(Game.right, "Wall", "Fire1");
		Assert.False(Game.left.Grabbing() || Game.right.Grabbing());
		Touch(Game.left, "Hold1", "Fire1");
		Run("", "Fire1");
		Touch(Game.right, "Hold1", "Fire1");
		Assert.False(Game.right.Grabbing());
		Assert.Equal("Hold1", Game.left.connectedto.name);
	}

	[Fact]
	public void JumpOnTheGroundLiftsTheClimber() {
		Load("main");
		float top = 0;
		foreach (string line in Repeat("Jump", 20)) {
			Run(line);
			top = Math.Max(top, Climber.position.y);
		}
		Assert.True(top > 1.3f);
	}

	[Fact]
	public void JumpWhileHoldingLetsGoAndSendsTheClimberAlongTheView() {
		Load("main");
		Touch(Game.left, "Hold1", "Fire1");
		Vector3 start = Climber.position;
		Assert.Contains("walking left - right -", Run("Jump", ""));
		Assert.True(Find("Torso").gameObject.rigidbody.isKinematic);
		Assert.True(Climber.position.z > start.z + 0.1f);
	}

	[Fact]
	public void GrabbingTheEndSphereLoadsTheEnd() {
		Load("main");
		Assert.Contains("\nEnd", Touch(Game.left, "EndSphere", "Fire1"));
	}

	[Fact]
	public void TheEndLogsEveryCollisionAndTheTorsoLanding() {
		Load("End");
		string output = Run(Repeat("", 20));
		new GameObject("Rock").AddComponent<Collider>();
		output += Run("");
		Assert.Contains("Torso\nGMA AMOF AIWFO WMAOFIAW", output);
		Assert.Contains("Rock", output);
		// There is exactly one landing line because the stub reports an overlap only in the step
		// where it begins.
		Assert.Single(output.Split('\n'), "GMA AMOF AIWFO WMAOFIAW");
	}

	[Fact]
	public void TheSeagullIsPulledTowardItsCircleAndTurned() {
		Load("main");
		Vector3 centre = Climber.position + new Vector3(0, 4, 0);
		float before = (Game.seagull.transform.position - centre).magnitude;
		Run(Repeat("", 30));
		Assert.True((Game.seagull.transform.position - centre).magnitude < before - 1);
		Assert.NotEqual(1, Game.seagull.transform.rotation.w);
	}

	[Fact]
	public void TheSpinnerTurnsAtItsRotationInDegreesASecond() {
		Load("main");
		// Load's frame plus these 49 make 50 frames of 0.02 s, which is one second.
		Run(Repeat("", 49));
		Near(new Vector3(1, 0, 0), Find("Spinner").forward);
	}

	[Fact]
	public void TheTorsoFollowsTheHeadWhileWalking() {
		Load("main");
		Run("Mouse X=40,Vertical=1", "Vertical=1");
		Near(Climber.position - new Vector3(0, 0.6f, 0), Find("Torso").position);
		Near(Climber.forward, Find("Torso").forward);
	}

	[Fact]
	public void GizmosDrawTheRadiusTheForceAndTheVelocity() {
		Load("main");
		string output = Run("Gizmos");
		Assert.Contains("radius 1.03", output);
		// DrawRay prints the current color last on its line, so these find a ray drawn in red and
		// one drawn in yellow.
		Assert.Contains($"{Color.red}\n", output);
		Assert.Contains($"{Color.yellow}\n", output);
	}
}
