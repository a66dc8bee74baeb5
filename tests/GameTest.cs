using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a known state: every static of the engine stand-in, the ad stand-ins and
/// the game is set back to its initial value, then the game boots as example/ boots it.
/// </summary>
public abstract class GameTest
{
	protected StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		foreach (Assembly assembly in new[] { typeof(GameObject).Assembly, typeof(gamecntroler).Assembly })
			foreach (Type t in assembly.GetTypes ().Where (t => !t.ContainsGenericParameters && !t.Name.Contains ('<'))) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
				// The runtime runs a type initializer once; calling its code again sets the
				// field initializers anew.
				if (t.TypeInitializer != null)
					unsafe {
						((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer ()) ();
					}
			}
		Console.SetOut (log);
		Host.Boot ();
		log.GetStringBuilder ().Clear ();
	}

	protected static void Frames (int count)
	{
		for (; count > 0; count--)
			PlayerLoop.Frame (1f / 30);
	}

	/// <summary>Loads the level scene and runs until its start delay is over.</summary>
	protected static gamecntroler Level (int level, int scene = 0, int car = 0, int layout = 0)
	{
		PlayerPrefs.SetInt ("levelConditions", level);
		GameManager.instance.Scene = scene;
		GameManager.instance.carsno = car;
		GameManager.instance.setingchose = layout;
		Application.LoadLevel (4);
		Frames (3);
		return Object.FindObjectOfType<gamecntroler> ();
	}

	protected static AdsManager Ads { get { return AdsManager.Instance; } }

	protected static T Private<T> (object owner, string field)
	{
		return (T)owner.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (owner);
	}

	protected static void SetPrivate (System.Type type, object owner, string field, object value)
	{
		type.GetField (field, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).SetValue (owner, value);
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True ((expected - actual).magnitude < 0.01f, expected + " != " + actual);
	}

	/// <summary>The ads shown since the test began, one line each.</summary>
	protected string[] Shown ()
	{
		return log.ToString ().Split ('\n').Where (l => l.Contains (" shown")).ToArray ();
	}
}
