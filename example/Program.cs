// The engine's part on the command line: loads "splash", then runs the player's commands, one a line,
// from the file named as the argument or from standard input (see README).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Engine.Load ("splash");
		TextReader input = args.Length > 0 ? new StreamReader (args[0]) : Console.In;
		for (string line; (line = input.ReadLine ()) != null;) {
			try {
				Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command (string[] w)
	{
		if (w.Length == 0)
			return;
		Func<int, float> number = i => float.Parse (w[i], CultureInfo.InvariantCulture);
		switch (w[0]) {
		case "wait":
			Engine.Run (number (1));
			break;
		case "tap":
			Tap (Engine.Find ("chip" + w[1]));
			break;
		case "drag":
			Click (number (1), number (2), number (3), number (4));
			break;
		case "press":
			Press (w[1]);
			break;
		case "touch":
			Fingers ((TouchPhase)Enum.Parse (typeof (TouchPhase), w[1]), Enumerable.Range (0, (w.Length - 2) / 2).Select (i => new Vector2 (number (2 + 2 * i), number (3 + 2 * i))).ToArray ());
			break;
		case "key":
			Engine.Key ((KeyCode)Enum.Parse (typeof (KeyCode), w[1]));
			Engine.Frame ();
			break;
		case "tilt":
			Input.acceleration = new Vector3 (number (1), number (2));
			break;
		case "turn":
			Input.deviceOrientation = (DeviceOrientation)Enum.Parse (typeof (DeviceOrientation), w[1]);
			break;
		case "screen":
			Screen.width = (int)number (1);
			Screen.height = (int)number (2);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + w[0]);
			break;
		}
	}

	/// <summary>Presses the mouse at one pixel for a frame, then releases it at another for a frame.</summary>
	public static void Click (float x1, float y1, float x2, float y2)
	{
		Engine.Press (x1, y1);
		Engine.Frame ();
		Engine.Release (x2, y2);
		Engine.Frame ();
	}

	static Vector2[] fingersBefore = new Vector2[0];

	/// <summary>Runs one frame with a finger at each pixel; each has moved since the last touch line (not on Began). Then no finger is down.</summary>
	static void Fingers (TouchPhase phase, Vector2[] at)
	{
		Input.touches = at.Select ((p, i) => new Touch { phase = phase, position = p, deltaPosition = phase == TouchPhase.Began || i >= fingersBefore.Length ? new Vector2 () : p - fingersBefore[i] }).ToArray ();
		fingersBefore = at;
		Engine.Frame ();
		Input.touches = new Touch[0];
	}

	/// <summary>Presses and releases the mouse over the chip.</summary>
	public static void Tap (GameObject chip)
	{
		Vector3 p = Camera.main.WorldToScreenPoint (chip.transform.position);
		Click (p.x, p.y, p.x, p.y);
	}

	/// <summary>As an NGUI button does: calls the public method on the scene's script that has it, then runs a frame.</summary>
	public static void Press (string method)
	{
		foreach (MonoBehaviour script in Engine.Scripts) {
			MethodInfo m = script.GetType ().GetMethod (method, Type.EmptyTypes);
			if (m == null)
				continue;
			IEnumerator routine = m.Invoke (script, null) as IEnumerator;
			if (routine != null)
				script.StartCoroutine (routine);
			Engine.Frame ();
			return;
		}
		Console.WriteLine ("no script has " + method);
	}

	static void Show ()
	{
		GameObject ui = Engine.Find ("uicore");
		Console.WriteLine ("shown: " + string.Join (" ", Engine.Objects.Where (o => o.transform.parent == ui.transform && o.activeSelf && o.GetComponent<UILabel> () == null).Select (o => o.name)));
		Console.WriteLine ("labels: " + string.Join (", ", Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<UILabel> ()).Where (l => l != null).Select (l => l.name + " " + l.text)));
		for (int row = 0; row < 5; row++)
			Console.WriteLine ("chips: " + string.Join (" | ", Enumerable.Range (row * 4 + 1, 4).Select (ChipState)));
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "camera: pivot {0:F1} rotator {1:F1} zoom {2:F1}", Engine.Find ("pivot").transform.localEulerAngles.x, Engine.Find ("rotator").transform.localEulerAngles.y, Engine.Find ("zoom").transform.localPosition.z));
		Console.WriteLine ("background: " + Engine.Find ("background").transform.position);
	}

	/// <summary>Hidden, face down, or face up with its material (a piece is face up when its last clip was "tapIn").</summary>
	static string ChipState (int n)
	{
		Holder holder = Engine.Find ("chip" + n).GetComponent<Holder> ();
		string state = !holder.chip.activeInHierarchy ? "hidden" : holder.chip.GetComponent<Animation> ().lastPlayed == "tapIn" ? "up " + holder.matSlot.GetComponent<Renderer> ().material.name : "down";
		return n + " " + state;
	}
}
