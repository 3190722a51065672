// The start: does the engine's part. Builds each level in code, runs a frame a typed line, prints a status.
using System;
using UnityEngine;

public static class Game {
	/// <summary>
	/// Set by Build and read by Frame and the tests; climber is null outside the main level.
	/// </summary>
	public static Climber climber;
	public static ArmHolder left, right;
	public static GameObject seagull;
	/// <summary>
	/// Name of the level last built; Frame compares it with Application.loadedLevelName to notice a
	/// level that a script loaded during the frame.
	/// </summary>
	static string level;

	static void Main() {
		Application.LoadLevel("Title");
		Build();
		// Runs one frame per input line until ReadLine returns null at the end of input.
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Frame(line));
	}

	public static string Frame(string line) {
		Input.Set(line);
		Application.RunFrame();
		// Because the rebuild happens after RunFrame, the new level's scripts get Awake and Start
		// on the next frame, not this one.
		if (level != Application.loadedLevelName)
			Build();
		return climber == null ? level : $"{level} climber {climber.transform.position} view {Camera.main.transform.forward} "
			+ (climber.IsClimbing() ? "climbing" : "walking") + $" left {left.connectedto?.name ?? "-"} right {right.connectedto?.name ?? "-"} seagull {seagull.transform.position}";
	}

	static GameObject Make(string name, Vector3 position) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		return g;
	}

	static GameObject Solid(string name, Vector3 position, Vector3 scale) {
		GameObject g = Make(name, position);
		g.transform.localScale = scale;
		g.AddComponent<Collider>();
		return g;
	}

	// Drops the last level's objects and builds the loaded one.
	public static void Build() {
		level = Application.loadedLevelName;
		// Clearing the static list takes every old object out of GameObject.All, so none of the
		// old level's scripts run or collide again.
		GameObject.all.Clear();
		climber = null;
		GameObject camera = Make("Camera", Vector3.zero);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		if (level == "Title")
			camera.AddComponent<TitleScript>();
		if (level == "End") {
			Solid("End", Vector3.zero, new(4, 1, 4)).AddComponent<EndScript>();
			// The stub physics has no gravity, so the torso drops a steady 0.2 per step while its
			// velocity stays -10: its bottom starts at 2.75 and first reaches the End box's top at
			// 0.5 on the 12th step.
			Solid("Torso", new(0, 3, 0), new(0.5f, 0.5f, 0.5f)).AddComponent<Rigidbody>().velocity = new(0, -10, 0);
		}
		if (level != "main")
			return;
		Solid("Ground", new(0, -0.5f, 0), new(20, 1, 20)).layer = 8;
		Solid("Wall", new(0, 3, 3.1f), new(6, 6, 0.2f)).layer = 8;
		Vector3 size = new(0.3f, 0.3f, 0.3f);
		foreach (GameObject hold in new[] { Solid("Hold1", new(-0.4f, 1.2f, 2.4f), size), Solid("Hold2", new(0.4f, 1.2f, 2.8f), size), Solid("EndSphere", new(-0.4f, 2.2f, 2.4f), size) }) {
			hold.tag = "hold";
			hold.AddComponent<Renderer>();
		}

		GameObject body = Make("Climber", new(0, 1, 0));
		climber = body.AddComponent<Climber>();
		ForceTest forcetest = body.AddComponent<ForceTest>();
		body.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		// The field is set directly, so the camera's local position of zero becomes relative to
		// the body and the camera sits at the body's (0, 1, 0); its own MouseLook tilts it, and
		// the body's MouseLook turns both.
		camera.transform.parent = body.transform;
		camera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		GameObject torso = Make("Torso", Vector3.zero);
		torso.AddComponent<Rigidbody>().isKinematic = true;
		Track track = torso.AddComponent<Track>();
		track.head = body;
		track.track = track.trackrotation = true;
		track.offset = new(0, -0.6f, 0);
		ArmHolder Arm(string name, float x) {
			GameObject forearm = Solid(name, new(x, 1.2f, 1.6f), new(0.2f, 0.2f, 0.2f));
			// A trigger collider makes the stub physics send OnTriggerEnter, not OnCollisionEnter,
			// when the forearm overlaps a hold or the wall.
			forearm.GetComponent<Collider>().isTrigger = true;
			forearm.AddComponent<Rigidbody>();
			ArmHolder arm = forearm.AddComponent<ArmHolder>();
			arm.forearm = forearm;
			arm.climber = body;
			arm.torso = torso;
			arm.forcetest = forcetest;
			return arm;
		}
		forcetest.armHolderL = left = Arm("ForearmL", -0.4f);
		forcetest.armHolderR = right = Arm("ForearmR", 0.4f);
		left.otherarm = right;
		right.otherarm = left;
		forcetest.armLowerL = left.forearm.rigidbody;
		forcetest.armLowerR = right.forearm.rigidbody;
		forcetest.climber = climber;
		forcetest.maincam = camera.GetComponent<Camera>();
		forcetest.torso = torso;
		forcetest.ForceAmount = 500;
		climber.forcetest = forcetest;

		GameObject audio = new GameObject("Audio");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>().grunts = new[] { new AudioClip { name = "grunt1" }, new AudioClip { name = "grunt2" } };
		seagull = Make("Seagull", new(6, 8, 6));
		SeaGullScript gull = seagull.AddComponent<SeaGullScript>();
		gull.climber = body.transform;
		gull.head = seagull.AddComponent<Rigidbody>();
		gull.attractionamount = 5;
		gull.torqueamount = 1;
		Make("Spinner", Vector3.zero).AddComponent<ConstantRotation>().rotation = new(0, 90, 0);
	}
}
