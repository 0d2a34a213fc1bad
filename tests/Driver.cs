using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Loads the scenes of example/Scenes.cs through the engine stand-in and plays as a player does:
/// taps through the mouse over a chip, buttons by calling the method the button calls, frames
/// through the host. A test fails when a script threw during its frames.
/// </summary>
public abstract class Driver : IDisposable
{
	protected AllScripts game;

	static Driver ()
	{
		Scenes.Register ();
	}

	protected Driver ()
	{
		Engine.Errors.Clear ();
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3 ();
		Input.deviceOrientation = DeviceOrientation.Unknown;
		Screen.height = 960;
	}

	public void Dispose ()
	{
		Assert.Empty (Engine.Errors);
	}

	protected InterfaceManager ui { get { return game.IM; } }

	protected Simulation sim { get { return game.sim; } }

	/// <summary>Wipes the save, then starts Main.</summary>
	protected void Start ()
	{
		PlayerPrefs.DeleteAll ();
		Restart ();
	}

	/// <summary>Loads Main; before, if given, runs before its first frame.</summary>
	protected void Restart (Action<AllScripts> before = null)
	{
		Engine.Load ("Main");
		game = Engine.Find<AllScripts> ();
		if (before != null)
			before (game);
		Engine.Run (1);
	}

	protected static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static Material Face (GameObject chip)
	{
		return chip.GetComponent<Holder> ().matSlot.GetComponent<Renderer> ().material;
	}

	protected static GameObject Piece (GameObject chip)
	{
		return chip.GetComponent<Holder> ().chip;
	}

	/// <summary>The chips still on the board, grouped by their face.</summary>
	protected GameObject[][] Pairs ()
	{
		return game.CM.chips.Where (c => Piece (c).activeSelf).GroupBy (Face).Select (g => g.ToArray ()).ToArray ();
	}

	/// <summary>Taps pair after pair, waiting for each comparison, until the board counts as cleared.</summary>
	protected void ClearBoard (float wait)
	{
		foreach (GameObject[] pair in Pairs ().TakeWhile (p => !sim.cleared)) {
			Program.Tap (pair[0]);
			Program.Tap (pair[1]);
			Engine.Run (wait);
		}
	}
}
