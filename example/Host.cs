// The host's part that Unity plays: it builds the game's scenes (they stand for Unity's scene
// files), runs frames on the stand-in engine in stubs/UnityEngine, takes typed input and prints
// the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public static string Scene;
	static StringBuilder said = new StringBuilder ();
	static Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode> {
		{ "A", KeyCode.A }, { "D", KeyCode.D }, { "W", KeyCode.W }, { "S", KeyCode.S }, { "Esc", KeyCode.Escape }
	};

	public static void Main (string[] args)
	{
		Load (args.Length > 0 ? args[0] : "ChooseLVL");
		Console.Write (Run ("wait 1"));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.Write (Run (line));
		}
	}

	public static void Load (string name)
	{
		PlayerLoop.Clear ();
		Scene = name;
		said.AppendLine ("scene " + name);
		Type mission = name != null && name.StartsWith ("Ep1Lvl") ? typeof (Engine).Assembly.GetType ("Engine" + name) : null;
		if (name == "ChooseLVL") {
			new GameObject ("ChooseLVL").AddComponent<ChooseLevel> ();
		} else if (name == "Shop") {
			new GameObject ("Shop").AddComponent<Shop> ();
		} else if (mission != null) {
			GameObject rocket = new GameObject ("Rocket");
			GameObject target = new GameObject ("Target");
			target.transform.position = new Vector3 (0f, 30f, 0f);
			Engine engine = (Engine)rocket.AddComponent (mission);
			engine.thisRigidBody = rocket.AddComponent<Rigidbody> ();
			engine.Rocket = rocket;
			engine.Target = target;
			engine.PSmain = Particles (rocket, "PSmain");
			engine.PSmain2 = Particles (rocket, "PSmain2");
			engine.PSLeft = Particles (rocket, "PSLeft");
			engine.PSRight = Particles (rocket, "PSRight");
			// Missions 4 to 9 reach the target past obstacles.
			if (name[6] >= '4') {
				GameObject obstacle = new GameObject ("Obstacle");
				Traectory traectory = obstacle.AddComponent<Traectory> ();
				traectory.thisTransform = obstacle.transform;
				traectory.Points = new[] { new Vector2 (-8f, 14f), new Vector2 (8f, 14f), new Vector2 (0f, 18f) };
				traectory.MaxPoints = traectory.Points.Length;
				obstacle.transform.position = new Vector3 (-8f, 14f, 0f);
			}
		} else {
			said.AppendLine ("no such scene here: loaded empty");
		}
	}

	static ParticleSystem Particles (GameObject owner, string name)
	{
		ParticleSystem particles = owner.AddComponent<ParticleSystem> ();
		particles.name = name;
		return particles;
	}

	// Runs one command and returns what the program says and the screen after it.
	public static string Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		List<Touch> touches = new List<Touch> ();
		Vector2? click = null;
		int frames;
		try {
			switch (words[0]) {
			case "hold":
				foreach (string key in words[1].Split ('+')) {
					keys.Add (keyNames[key]);
				}
				frames = int.Parse (words[2]);
				break;
			case "touch":
				for (int i = 1; i < words.Length - 1; i++) {
					touches.Add (new Touch { position = Point (words[i]) });
				}
				frames = int.Parse (words[^1]);
				break;
			case "click":
				click = Point (words[1]);
				frames = 1;
				break;
			case "wait":
				frames = int.Parse (words[1]);
				break;
			case "background":
				PlayerLoop.Background ();
				frames = 1;
				break;
			default:
				throw new FormatException ();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException) {
			return "cannot read: " + line + "\n";
		}
		for (int i = 0; i < frames; i++) {
			Input.held = keys;
			Input.touches = touches.ToArray ();
			GUI.click = i == 0 ? click : null;
			PlayerLoop.Frame ();
			if (Application.levelToLoad != null) {
				string next = Application.levelToLoad;
				Application.levelToLoad = null;
				Load (next);
			}
		}
		return ShowScreen ();
	}

	static Vector2 Point (string text)
	{
		string[] xy = text.Split (',');
		return new Vector2 (float.Parse (xy[0], CultureInfo.InvariantCulture), float.Parse (xy[1], CultureInfo.InvariantCulture));
	}

	static string ShowScreen ()
	{
		foreach (string drawn in GUI.drawn) {
			said.AppendLine (drawn);
		}
		foreach (GameObject shown in PlayerLoop.objects) {
			said.AppendLine (string.Format (CultureInfo.InvariantCulture, "{0} at ({1:0.00}, {2:0.00}) turn {3:0.0}", shown.name, shown.transform.position.x, shown.transform.position.y, shown.transform.rotation.eulerAngles.z));
		}
		said.AppendLine ("emitting:" + string.Concat (PlayerLoop.components.OfType<ParticleSystem> ().Where (p => p.enableEmission).Select (p => " " + p.name)));
		string screen = said.ToString ();
		said.Clear ();
		return screen;
	}
}
