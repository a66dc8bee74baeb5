// Plays the engine's part for the game's scripts: boots the game as its first scene does, builds
// the level scene (build scene 4) the way the scene file lays it out, runs frames, and turns typed
// commands into what a player does. Run with: dotnet run --project example
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BRIDAVEX;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	// The objects that the scripts only ever switch on start off; all others start on.
	const string StartOff = " dialogue_box pausedialog gameoverdialog levlecompletedialog levleallgamecomplet timeoverdialog rateusdilog levelsdata Mainplayer splashobj rccmaincamera transparentobj ";
	/// <summary>
	/// Read once: BuildLevel creates an object for each of these gamecntroler fields, and State
	/// lists the ones that are switched on.
	/// </summary>
	static FieldInfo[] SceneFields = typeof(gamecntroler).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	static void Main ()
	{
		// Numbers typed in commands and numbers printed by State then use a point for decimals on
		// any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Boot ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			// With piped input, each command is echoed before its output.
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			Run (line);
		}
	}

	/// <summary>The game's first scene, with the managers that live for the whole game, then every
	/// ad network initialised with placeholder ids, as that scene does in its Start.</summary>
	public static void Boot ()
	{
		// Keys are the strings LoadScene stores: load 4 queues "4" and finds BuildLevel, while a
		// name with no builder loads an empty scene.
		SceneManager.scenes ["0"] = BuildFirst;
		SceneManager.loadedScene = "0";
		SceneManager.scenes ["4"] = BuildLevel;
		// Called outside a load, so building is false and each AddComponent runs Awake at once.
		BuildFirst ();
		AdsManager ads = AdsManager.Instance;
		ads.initAdmobBanner ("admob-banner");
		ads.initAdmobInterstitial ("admob-interstitial");
		ads.RequestRewardBasedVideo ("admob-rewarded");
		ads.initSmallNativeAd ("admob-native-small", 320, 80, AdPosition.Bottom);
		ads.initMediumNativeAd ("admob-native-medium", 320, 150, AdPosition.Bottom);
		ads.initLargeNativeAd ("admob-native-large", 320, 250, AdPosition.Center);
		ads.InitUnityadd ("unity-game");
		ads.InitAppLovin ("applovin-key");
		ads.LoadAppLovin ();
		ads.LoadApLovinRewardedVideo ();
		ads.InitHeyzap ("heyzap-publisher");
		ads.initAdcolonyAds ("adcolony-zone", "adcolony-app");
	}

	/// <summary>Loaded again (load 0), its managers find the first ones and destroy themselves.</summary>
	static void BuildFirst ()
	{
		new GameObject ("GameManager").AddComponent<GameManager> ();
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
	}

	/// <summary>One object for every object field of gamecntroler, named after it (array entries
	/// name[i]), with the components the scripts look for.</summary>
	static void BuildLevel ()
	{
		// Under a load, building is true, so no behaviour here wakes until every field is filled;
		// Load then wakes them all, and gamecntroler's Awake sees a complete scene.
		gamecntroler gc = new GameObject ("gamecntroler").AddComponent<gamecntroler> ();
		foreach (FieldInfo f in SceneFields) {
			Func<string, GameObject> make = name => {
				GameObject g = new GameObject (name);
				// Padding with spaces makes the test match whole names only: field Mainplayer
				// gives " Mainplayer ", which is found, so all ten Mainplayer[i] start off.
				g.SetActive (!StartOff.Contains (" " + f.Name + " "));
				return g;
			};
			// Main_player is left unset, and fields of any type other than these four keep
			// whatever value gamecntroler gives them.
			if (f.FieldType == typeof(GameObject) && f.Name != "Main_player")
				f.SetValue (gc, make (f.Name));
			else if (f.FieldType == typeof(GameObject[]))
				f.SetValue (gc, Enumerable.Range (0, 10).Select (i => make (f.Name + "[" + i + "]")).ToArray ());
			else if (f.FieldType == typeof(Slider))
				f.SetValue (gc, make (f.Name).AddComponent<Slider> ());
			else if (f.FieldType == typeof(Text))
				f.SetValue (gc, make (f.Name).AddComponent<Text> ());
		}
		// Each of the ten cars gets a body, a renderer and the impulse script.
		foreach (GameObject car in gc.Mainplayer) {
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Renderer> ();
			car.AddComponent<RigidbodyImpulse> ();
		}
		gc.CarRend = gc.Mainplayer.Select (car => car.GetComponent<Renderer> ()).ToArray ();
		gc.timemangerobj.AddComponent<timeManager> ();
		// rccmaincamera starts off, so this controller stays asleep until SetActive(true) wakes it
		// and its OnEnable places the camera.
		gc.rccmaincamera.AddComponent<VehicleCameraController> ();
		CameraAnim anim = new GameObject ("CameraAnim").AddComponent<CameraAnim> ();
		anim.Camera = new GameObject ("Camera");
		anim.MainCamera = new GameObject ("MainCamera");
	}

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing word, a bad number or an unknown field name throws here; it is logged and the
		// next command still runs.
		try {
			switch (w.FirstOrDefault ()) {
			case null:
				break;
			case "pref":
				PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
				break;
			case "game":
				// Sets an int field by name, e.g. game Scene 0; a name that is not a field gives
				// null from GetField and ends in the catch.
				typeof(GameManager).GetField (w [1]).SetValue (GameManager.instance, int.Parse (w [2]));
				break;
			case "load":
				int index;
				// Either form only queues the scene; it is built at the end of the next frame, so
				// a load needs a frames command after it.
				if (int.TryParse (w [1], out index))
					Application.LoadLevel (index);
				else
					Application.LoadLevel (w [1]);
				break;
			case "frames":
				// Each frame is 1/30 s before timeScale, so frames 30 advances one second at
				// timeScale 1 and none at timeScale 0.
				for (int n = int.Parse (w [1]); n > 0; n--)
					PlayerLoop.Frame (1f / 30);
				break;
			case "tap":
				Tap (w);
				break;
			case "slider":
				Slider slider = (Slider)typeof(gamecntroler).GetField (w [1]).GetValue (Object.FindObjectOfType<gamecntroler> ());
				slider.value = float.Parse (w [2], CultureInfo.InvariantCulture);
				break;
			case "key":
				// The name is case-insensitive; the key counts as pressed during the next frame
				// only, since Frame clears the set.
				Input.keysDown.Add (Enum.Parse<KeyCode> (w [1], true));
				break;
			case "state":
				State ();
				break;
			default:
				Console.WriteLine ("unknown command: " + w [0]);
				break;
			}
		} catch (Exception e) {
			// Reflection wraps errors thrown by the called code; unwrapping logs the script's own
			// exception.
			Debug.LogException (e is TargetInvocationException ? e.InnerException : e);
		}
	}

	/// <summary>What a UI button does: a public method of the scene's component of that type.</summary>
	static void Tap (string[] w)
	{
		// Game types are searched before engine types; the first Component type with that simple
		// name wins.
		Type type = typeof(gamecntroler).Assembly.GetTypes ().Concat (typeof(GameObject).Assembly.GetTypes ())
			.FirstOrDefault (t => t.Name == w [1] && typeof(Component).IsAssignableFrom (t));
		// FindObjectOfType skips inactive objects, so a method on a switched-off dialog cannot be
		// tapped.
		Object target = type == null ? null : Object.FindObjectOfType (type);
		if (target == null) {
			Console.WriteLine ("no component " + w [1] + " in the scene");
			return;
		}
		// Matches a public instance method by name and by how many words follow it; among
		// overloads with that count, the first listed wins.
		MethodInfo m = type.GetMethods ().FirstOrDefault (x => x.Name == w [2] && !x.IsStatic && x.GetParameters ().Length == w.Length - 3);
		if (m == null) {
			Console.WriteLine ("unknown method: " + w [1] + "." + w [2] + " with " + (w.Length - 3) + " arguments");
			return;
		}
		// Enum parameters are parsed by name; others are converted from the word, e.g. 1.5 for a
		// float parameter.
		m.Invoke (target, m.GetParameters ().Select ((p, i) => p.ParameterType.IsEnum ? Enum.Parse (p.ParameterType, w [i + 3])
			: Convert.ChangeType (w [i + 3], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
	}

	static void State ()
	{
		Console.WriteLine ("scene " + SceneManager.loadedScene + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause
			+ ", prefs Level " + PlayerPrefs.GetInt ("Level") + " levelConditions " + PlayerPrefs.GetInt ("levelConditions"));
		Console.WriteLine ("managers: " + Object.FindObjectsOfType<AdsManager> ().Length + " AdsManager, " + Object.FindObjectsOfType<GameManager> ().Length + " GameManager");
		CameraAnim anim = Object.FindObjectOfType<CameraAnim> ();
		if (anim != null)
			Console.WriteLine ("intro camera on " + anim.Camera.activeSelf + ", main camera on " + anim.MainCamera.activeSelf);
		gamecntroler gc = Object.FindObjectOfType<gamecntroler> ();
		if (gc == null)
			return;
		Console.WriteLine ("level " + gc.leveltext.text + ", coins " + gc.coins.text);
		GameObject car = gc.Main_player;
		if (car != null) {
			Rigidbody body = car.GetComponent<Rigidbody> ();
			Console.WriteLine ("car " + car.name + " at " + car.transform.position + ", rotation " + car.transform.rotation.eulerAngles + ", velocity "
				+ body.velocity + ", kinematic " + body.isKinematic + ", colour " + car.GetComponent<Renderer> ().material.color);
		}
		VehicleCameraController cam = gc.rccmaincamera.GetComponent<VehicleCameraController> ();
		Console.WriteLine ("camera at " + cam.transform.position + ", height " + cam.smoothFollowSettings.height + ", distance " + cam.smoothFollowSettings.distance);
		Console.WriteLine ("goal at " + gc.trigringobj.transform.position + ", active " + gc.trigringobj.activeSelf);
		timeManager clock = gc.timemangerobj.GetComponent<timeManager> ();
		Console.WriteLine ("clock " + (clock.pause ? "paused" : "running") + " at " + clock.timer.ToString ("0.00") + " s, stars "
			+ clock.firstStarTime + "/" + clock.SecondStarTime + "/" + clock.ThirdStarTime);
		// Array fields are flattened and every other value goes through as GameObject, so Slider
		// and Text fields become null and are dropped; Distinct keeps each name once.
		Console.WriteLine ("active: " + string.Join (" ", SceneFields.Select (f => f.GetValue (gc))
			.SelectMany (v => v as GameObject[] ?? new[] { v as GameObject }).Where (g => g != null && g.activeSelf).Select (g => g.name).Distinct ()));
	}
}
