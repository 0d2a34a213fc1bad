// What the engine's scene files "splash", "blank" and "Main" would hold, built in code and registered
// with the engine stand-in. The art is blank placeholders: materials and textures with names only.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		// Each name maps to a builder that the engine runs after destroying every root that is not
		// kept. "blank" builds nothing, so loading it only clears the scene.
		Engine.Register ("splash", BuildSplash);
		Engine.Register ("blank", () => { });
		Engine.Register ("Main", BuildMain);
	}

	static void BuildSplash ()
	{
		new GameObject ("splash").AddComponent<splash> ();
		GameObject music = new GameObject ("music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<dontDestroy> ();
	}

	/// <summary>
	/// x, y and z are relative to parent, or world coordinates when parent is null. They are set
	/// after the parent, so they stay local whatever the parent setter does.
	/// </summary>
	static GameObject Child (string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static void BuildMain ()
	{
		// At z -10, looking along +z with orthographicSize 5 and the default 960-pixel height, one
		// world unit spans 2 * 5 / 960 units per pixel inverted, that is 96 pixels.
		GameObject cam = Child ("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ().orthographicSize = 5;

		// The chain runs camRig, rotator, pivot, zoom. InterfaceManager gets the last three as
		// transforms below, and Program.Show reads pivot's x angle, rotator's y angle and zoom's
		// z.
		GameObject rig = Child ("camRig", null), rotator = Child ("rotator", rig), pivot = Child ("pivot", rotator), zoom = Child ("zoom", pivot, 0, 0, -10);
		pivot.transform.localEulerAngles = new Vector3 (30, 0, 0);

		GameObject core = new GameObject ("core");
		AllScripts all = core.AddComponent<AllScripts> ();
		PlayerData pd = core.AddComponent<PlayerData> ();
		pd.playerName = "";
		Simulation sim = core.AddComponent<Simulation> ();
		ChipManager cm = core.AddComponent<ChipManager> ();
		CollectionManager colm = core.AddComponent<CollectionManager> ();
		LocalSounds ls = core.AddComponent<LocalSounds> ();
		IAPdata iap = core.AddComponent<IAPdata> ();
		Purchaser purchaser = core.AddComponent<Purchaser> ();
		AdManager aman = core.AddComponent<AdManager> ();
		AudioListener listener = core.AddComponent<AudioListener> ();
		GameObject uicore = new GameObject ("uicore");
		InterfaceManager im = uicore.AddComponent<InterfaceManager> ();

		// Each script's fields that name another script of core or uicore point at it.
		Component[] hub = { all, pd, sim, cm, colm, ls, iap, purchaser, aman, listener, im };
		// A field is filled only when its declared type equals a hub member's exact runtime type,
		// so a field typed as a base class stays unset. Each type occurs once in hub, so First
		// picks the only match.
		foreach (Component c in hub)
			foreach (FieldInfo f in c.GetType ().GetFields ())
				if (hub.Any (h => h.GetType () == f.FieldType))
					f.SetValue (c, hub.First (h => h.GetType () == f.FieldType));

		// One object under uicore per panel, button, label and sprite that the scripts hold.
		string[] shown = { "title", "menuButton", "grids", "adCounter", "buyBut", "soundOn", "soundOff", "MsoundOn", "MsoundOff", "Theme1On", "Theme1Off", "Theme2On", "Theme2Off", "Theme3On", "Theme3Off", "c2Req", "c3Req", "t2Lock", "t3Lock" };
		// Every GameObject, UILabel or UISprite field becomes a child of uicore named after the
		// field. Labels are always active; other objects are active only when listed in shown,
		// which is what Program.Show prints as "shown".
		foreach (Component owner in new Component[] { im, iap })
			foreach (FieldInfo f in owner.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject) || f.FieldType == typeof (UILabel) || f.FieldType == typeof (UISprite))) {
				GameObject o = Child (f.Name, uicore);
				o.SetActive (f.FieldType == typeof (UILabel) || shown.Contains (f.Name));
				f.SetValue (owner, f.FieldType == typeof (GameObject) ? o : f.FieldType == typeof (UILabel) ? o.AddComponent<UILabel> () : (object)o.AddComponent<UISprite> ());
			}
		// This needs the loop above to have filled im.match and im.add.
		im.match.AddComponent<Animation> ();
		im.add.AddComponent<Animation> ();
		all.resetWarn = Child ("resetWarn", uicore);
		all.resetWarn.SetActive (false);

		all.core = core;
		all.uicore = uicore;
		all.camRig = rig;
		all.cRotGO = rotator;
		all.cPivotGO = pivot;
		all.cZoomGO = zoom;
		im.rotator = rotator.transform;
		im.pivot = pivot.transform;
		im.camZoom = zoom.transform;
		im.minSwipeLength = 30;
		im.swipeThreshold = 0.5f;
		im.rotSpeed = 2;
		im.minPivot = 10;
		im.maxPivot = 60;
		im.minZoom = -5;
		im.maxZoom = -20;
		sim.adTurnTicks = 5;
		sim.chipCount = 20;
		sim.countDownTime = 10;
		sim.peekTime = 0.5f;
		cm.funKey = 2;
		cm.bMats = Materials ("b");
		cm.fMats = Materials ("f");
		cm.mMats = Materials ("m");

		// The tray: 4 x 5 chips; each holder's piece carries the collider and the animation, its face the renderer.
		cm.chips = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			// Column is i % 4 and row is i / 4. For example, chip1 (i 0) sits at (-2.4, 3.2),
			// which is screen pixel (89.6, 787.2), and chip20 (i 19) at (2.4, -3.2). A spacing of
			// 1.6 with 1.4 boxes leaves a 0.2 gap.
			GameObject chip = Child ("chip" + (i + 1), null, -2.4f + 1.6f * (i % 4), 3.2f - 1.6f * (i / 4));
			GameObject piece = Child ("piece", chip), face = Child ("face", piece);
			piece.AddComponent<BoxCollider> ().size = new Vector3 (1.4f, 1.4f, 1.4f);
			piece.AddComponent<Animation> ().clip = new AnimationClip { name = "tapIn", length = 0.25f };
			face.AddComponent<Renderer> ();
			Holder holder = chip.AddComponent<Holder> ();
			holder.chip = piece;
			holder.matSlot = face;
			holder.Scripts = all;
			cm.chips[i] = chip;
		}

		// Each collection gets 20 hidden prize sprites, c1p1 through c3p20.
		colm.Column1Objects = Prizes (1, uicore);
		colm.Column2Objects = Prizes (2, uicore);
		colm.Column3Objects = Prizes (3, uicore);
		colm.C1Atlas = new GameObject ("C1Atlas").AddComponent<UIAtlas> ();
		colm.C2Atlas = new GameObject ("C2Atlas").AddComponent<UIAtlas> ();
		colm.C3Atlas = new GameObject ("C3Atlas").AddComponent<UIAtlas> ();

		// Each GameObject field of LocalSounds gets its own AudioSource child of core, named after
		// the field, so a played sound prints that field name.
		foreach (FieldInfo f in typeof (LocalSounds).GetFields ().Where (f => f.FieldType == typeof (GameObject))) {
			GameObject sound = Child (f.Name, core);
			sound.AddComponent<AudioSource> ();
			f.SetValue (ls, sound);
		}

		GameObject prefabs = new GameObject ("prefabs");
		// The inactive parent keeps matchFX asleep. A clone made by Instantiate is a root with its
		// own active flag set, so the clone runs.
		prefabs.SetActive (false);
		sim.matchFX = Child ("matchFX", prefabs);
		sim.matchFX.AddComponent<DestroyObject> ().killTime = 1;

		accel background = new GameObject ("background").AddComponent<accel> ();
		background.xmult = 2;
		background.ymult = 2;
		background.smoothTime = 0.3f;
	}

	static Material[] Materials (string prefix)
	{
		// Ten materials per prefix, named prefix1 to prefix10 (for example "b1".."b10"), each with
		// a texture of the same name. ChipState prints a face's material name.
		return Enumerable.Range (1, 10).Select (i => new Material { name = prefix + i, mainTexture = new Texture { name = prefix + i } }).ToArray ();
	}

	static GameObject[] Prizes (int collection, GameObject parent)
	{
		// 21 slots so that prizes[n] is prize n for n 1 to 20; slot 0 stays null.
		GameObject[] prizes = new GameObject[21];
		for (int n = 1; n <= 20; n++) {
			prizes[n] = Child ("c" + collection + "p" + n, parent);
			prizes[n].AddComponent<UISprite> ().spriteName = prizes[n].name;
			prizes[n].SetActive (false);
		}
		return prizes;
	}
}
