/*
 * Covers three smaller parts: the intro camera that hands over to the main camera after the level
 * loads, the key handling that adds speed to the player car, and the lookup from a physic material
 * to its ground material.
 */
using BRIDAVEX;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class OtherTests : GameTest
{
	[Fact]
	public void IntroCameraHandsOverToTheMainCameraAfter2Point3Seconds ()
	{
		// The scene is loaded directly, not through Level, so frames count from the load: at 1/30
		// s, 62 frames keep the intro camera on and 72 pass the handover.
		Application.LoadLevel (4);
		Frames (2);
		CameraAnim anim = Object.FindObjectOfType<CameraAnim> ();
		Assert.False (anim.MainCamera.activeSelf);
		Frames (60);
		Assert.True (anim.Camera.activeSelf);
		Frames (10);
		Assert.False (anim.Camera.activeSelf);
		Assert.True (anim.MainCamera.activeSelf);
	}

	[Fact]
	public void KeyEAddsSixAlongTheImpulseDirection ()
	{
		Rigidbody car = Level (1).Main_player.GetComponent<Rigidbody> ();
		// Q leaves the car still, while E adds 6 upward.
		Input.keysDown.Add (KeyCode.Q);
		Frames (1);
		Assert.Equal (new Vector3 (0, 0, 0), car.velocity);
		Input.keysDown.Add (KeyCode.E);
		Frames (1);
		Assert.Equal (new Vector3 (0, 6, 0), car.velocity);
	}

	[Fact]
	public void GroundMaterialIsTheFirstEntryWithThatPhysicMaterial ()
	{
		PhysicMaterial asphalt = new PhysicMaterial (), grass = new PhysicMaterial ();
		GroundMaterial first = new GroundMaterial { physicMaterial = grass }, second = new GroundMaterial { physicMaterial = grass };
		GroundMaterialManager manager = new GameObject ("ground").AddComponent<GroundMaterialManager> ();
		// An empty manager finds nothing; with duplicates the earlier entry wins, and an unlisted
		// material finds nothing.
		Assert.Null (manager.GetGroundMaterial (grass));
		manager.groundMaterials = new[] { new GroundMaterial { physicMaterial = asphalt }, first, second };
		Assert.Same (first, manager.GetGroundMaterial (grass));
		Assert.Null (manager.GetGroundMaterial (new PhysicMaterial ()));
	}
}
