/*
 * Drives whole levels through the game controller. Each test loads the level scene through Level
 * with a chosen level, scene, car and control layout, runs a few frames, then calls the
 * controller's button handlers or moves its sliders and checks active objects, PlayerPrefs, the
 * time scale, the camera and the ads logged. Values such as start poses, colours and star times
 * are those the controller sets for the chosen level and car. GameManager outlives scene loads, so
 * settings kept on it carry from one level into the next.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
	[Fact]
	public void StartLevelPaintsPlacesAndSetsUpTheChosenCar ()
	{
		// Colour code 1 for car 2 paints it green (0, 197/255, 0), and the 120 coins appear in the
		// coin text.
		PlayerPrefs.SetInt ("color[2]", 1);
		PlayerPrefs.SetInt ("coin", 120);
		gamecntroler gc = Level (3, car: 2);
		GameObject car = gc.Mainplayer [2];
		Assert.True (car.activeSelf);
		Assert.False (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (new Color (0, 197 / 255f, 0, 1), car.GetComponent<Renderer> ().material.color);
		Assert.Equal ("120", gc.coins.text);
		Assert.Equal ("3", gc.leveltext.text);
		// Start pose for level 3: this position facing 180 degrees, with level data object 2
		// active and star times 35, 45 and 55 seconds.
		Assert.Equal (new Vector3 (-322.77f, 11.48f, 269.4124f), car.transform.position);
		Assert.Equal (180f, car.transform.rotation.eulerAngles.y);
		Assert.True (gc.levelsdata [2].activeSelf);
		timeManager clock = gc.timemangerobj.GetComponent<timeManager> ();
		Assert.Equal (new[] { 35f, 45f, 55f }, new[] { clock.firstStarTime, clock.SecondStarTime, clock.ThirdStarTime });
		Assert.Equal (new Vector3 (-322.78f, 0.68f, -255.68f), gc.trigringobj.transform.position);
		Near (car.transform.position + new Vector3 (0, 3, 6), gc.rccmaincamera.transform.position);
		// The clock stays paused until the start dialogue is dismissed, and the banner stays
		// hidden during play.
		Assert.True (clock.pause);
		Assert.False (Private<BannerView> (Ads, "bannerView").Visible);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (5)]
	public void ColourCodesOutsideOneToFourLeaveTheCar (int code)
	{
		PlayerPrefs.SetInt ("color[0]", code);
		// Codes 0 and 5 fall outside 1 to 4, so the material keeps its white default.
		Assert.Equal (new Color (1, 1, 1, 1), Level (1).CarRend [0].material.color);
	}

	[Fact]
	public void FreeDriveUsesTheFixedPoseAndHidesTheLevelParts ()
	{
		// Scene 1 is free drive: car 3 gets a fixed pose, and the arrows, trigger and timer
		// dialogue are turned off.
		gamecntroler gc = Level (1, scene: 1, car: 3);
		Assert.Equal (new Vector3 (143.19f, 0.63f, 103.31f), gc.Mainplayer [3].transform.position);
		Assert.False (gc.arrowsarray [3].activeSelf);
		Assert.False (gc.trigringobj.activeSelf);
		Assert.False (gc.timerdialog.activeSelf);
		Assert.True (gc.pausebtn.activeSelf && gc.steerslider.activeSelf);
	}

	[Fact]
	public void DeactiveDialogueBoxStartsTheLevelClock ()
	{
		gamecntroler gc = Level (2);
		gc.DeactiveDialogueBox ();
		// Thirty frames of 1/30 s each add up to one second; the range allows for float rounding.
		Frames (30);
		Assert.InRange (gc.timemangerobj.GetComponent<timeManager> ().timer, 0.99f, 1.01f);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (gc.pausebtn.activeSelf);
	}

	[Fact]
	public void GearLeverSwapsDriveAndReverse ()
	{
		// Layout 1 reacts to the gear slider: 0.5 selects reverse with the brake, 0 selects drive
		// with the race button.
		gamecntroler gc = Level (1, layout: 1);
		gc.slidervalget.value = 0.5f;
		Frames (1);
		Assert.True (gc.imgreverse.activeSelf && gc.brakebtn.activeSelf);
		Assert.False (gc.imrdrive.activeSelf || gc.racebtn.activeSelf);
		gc.slidervalget.value = 0;
		Frames (1);
		Assert.True (gc.imrdrive.activeSelf && gc.racebtn.activeSelf);
		Assert.False (gc.imgreverse.activeSelf || gc.brakebtn.activeSelf);
	}

	[Fact]
	public void GearLeverSwapsNothingInLayoutZero ()
	{
		// In layout 0 the same slider move shows neither reverse nor brake.
		gamecntroler gc = Level (1);
		gc.slidervalget.value = 0.5f;
		Frames (1);
		Assert.False (gc.imgreverse.activeSelf || gc.brakebtn.activeSelf);
	}

	[Fact]
	public void PauseShowsAnAdAndFreezesTheLevelOnce ()
	{
		gamecntroler gc = Level (1);
		gc.btnpause ();
		// A second pause call adds no ad: only one Unity video and one banner line appear.
		gc.btnpause ();
		Assert.Equal (new[] { "Unity Ads: video shown", "AdMob: banner shown at TopRight" }, Shown ());
		Assert.True (Private<BannerView> (Ads, "bannerView").Visible);
		Assert.False (gc.pausebtn.activeSelf);
		Assert.True (gc.Main_player.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (AudioListener.pause);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (gc.pausedialog.activeSelf);
	}

	[Fact]
	public void ResumeUndoesPause ()
	{
		gamecntroler gc = Level (1);
		// Resuming hides the banner, lets the car move again, restores time and brings back the
		// pause button.
		gc.btnpause ();
		gc.resume_game ();
		Assert.False (Private<BannerView> (Ads, "bannerView").Visible);
		Assert.False (gc.Main_player.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (gc.pausedialog.activeSelf);
		Assert.True (gc.pausebtn.activeSelf);
	}

	[Fact]
	public void ControlLayoutsResumeShowTheirControlsAndLastAcrossLevels ()
	{
		gamecntroler gc = Level (1);
		gc.btnpause ();
		// Each layout button stores its code on GameManager: steering 1, slider 0, butons 2.
		gc.steering ();
		Assert.Equal (1, GameManager.instance.setingchose);
		Assert.True (gc.steeringoptn.activeSelf && !gc.steerslider.activeSelf && !gc.pausedialog.activeSelf);
		gc.slider ();
		Assert.Equal (0, GameManager.instance.setingchose);
		Assert.True (gc.steerslider.activeSelf && !gc.steeringoptn.activeSelf);
		gc.butons ();
		Assert.Equal (2, GameManager.instance.setingchose);
		Assert.True (gc.leftbtn.activeSelf && !gc.steerslider.activeSelf);
		gc.btnchoseoptn ();
		Assert.True (gc.btntouch.activeSelf && gc.steeringoptn.activeSelf);
		// The replay reloads the scene, and the stored layout 2 survives because GameManager is
		// kept.
		gc.replay_game ();
		Frames (3);
		Assert.Equal (2, GameManager.instance.setingchose);
	}

	[Fact]
	public void CameraHeightSliderRaisesTheCamera ()
	{
		gamecntroler gc = Level (1);
		// With the height slider at 0.2 the follow settings become height 4.4 and distance 5, up
		// from the start offset of 3 up and 6 back; one frame moves the camera there.
		gc.heightcamera.value = 0.2f;
		gc.heightcam ();
		Frames (1);
		BRIDAVEX.VehicleCameraController cam = gc.rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ();
		Assert.Equal (4.4f, cam.smoothFollowSettings.height, 3);
		Assert.Equal (5f, cam.smoothFollowSettings.distance, 3);
		Near (gc.Main_player.transform.position + new Vector3 (0, 4.4f, 5), cam.transform.position);
	}

	[Fact]
	public void LettingGoOfASliderZeroesIt ()
	{
		gamecntroler gc = Level (1);
		gc.steer.value = 0.7f;
		gc.gascontrols.value = 0.5f;
		// Releasing the steering and gas sliders sets both back to zero.
		gc.steerpointerup ();
		gc.gaspointerup ();
		Assert.Equal (0f, gc.steer.value);
		Assert.Equal (0f, gc.gascontrols.value);
	}

	[Fact]
	public void CameraButtonAlternatesWithTheHeightSlider ()
	{
		gamecntroler gc = Level (1);
		// Each camera call swaps which of the height slider and camera object is shown.
		gc.camera ();
		Assert.True (gc.camslider.activeSelf && !gc.camobjis.activeSelf);
		gc.camera ();
		Assert.True (!gc.camslider.activeSelf && gc.camobjis.activeSelf);
	}

	[Fact]
	public void CamPositionKeepsTheCameraOnTheCar ()
	{
		gamecntroler gc = Level (1);
		// The first call clears campostion and the second sets it again; the camera target stays
		// the car.
		gc.camposition ();
		Assert.False (gc.campostion);
		Assert.Same (gc.Main_player.transform, gc.rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target);
		gc.camposition ();
		Assert.True (gc.campostion);
	}

	[Fact]
	public void NextLevelLoadsTheFollowingLevel ()
	{
		// next_level raises levelConditions from 3 to 4 and loads level 4.
		Level (3).next_level ();
		Frames (3);
		Assert.Equal (4, PlayerPrefs.GetInt ("levelConditions"));
		Assert.Equal ("4", Object.FindObjectOfType<gamecntroler> ().leveltext.text);
	}

	[Fact]
	public void ReplayLoadsTheSameLevelAgain ()
	{
		gamecntroler first = Level (3);
		first.replay_game ();
		Frames (3);
		gamecntroler again = Object.FindObjectOfType<gamecntroler> ();
		// The old controller is destroyed by the reload, and the new one shows the same level.
		Assert.True (first == null);
		Assert.Equal ("3", again.leveltext.text);
	}

	[Fact]
	public void SkipLevelShowsAUnityAdUnlocksAndLoadsTheNextLevel ()
	{
		// With Unity Ads ready, skipping shows one video, unlocks level 4 and loads it.
		PlayerPrefs.SetInt ("Level", 3);
		Level (3).skip_level ();
		Frames (3);
		Assert.Equal (new[] { "Unity Ads: video shown" }, Shown ());
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("4", Object.FindObjectOfType<gamecntroler> ().leveltext.text);
	}

	[Fact]
	public void SkipLevelWithNoUnityAdDoesNothing ()
	{
		PlayerPrefs.SetInt ("Level", 3);
		gamecntroler gc = Level (3);
		// Without a Unity ad the skip changes nothing: Level stays 3 and the same controller
		// remains.
		Advertisement.isInitialized = false;
		gc.skip_level ();
		Frames (3);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Same (gc, Object.FindObjectOfType<gamecntroler> ());
	}

	[Theory]
	[InlineData (1, 1, true, 2, false)]
	[InlineData (76, 76, true, 77, false)]
	[InlineData (77, 77, true, 77, true)]
	[InlineData (0, 0, true, 0, true)]
	[InlineData (5, 3, true, 5, false)]
	[InlineData (3, 3, false, 3, false)]
	public void EndfuntionUnlocksOnlyAfterTheHighestLevel (int unlocked, int played, bool completed, int expected, bool flagLeft)
	{
		// The level is loaded before the PlayerPrefs are overwritten, so Endfuntion reads the
		// test's values, not the ones used to load.
		gamecntroler gc = Level (1);
		PlayerPrefs.SetInt ("Level", unlocked);
		PlayerPrefs.SetInt ("levelConditions", played);
		gc.levelscompletlist = completed;
		// Level rises by one only when the played level equals the highest unlocked (1 to 2, 76 to
		// 77) and levelscompletlist is set, which then clears. At 77 and at 0 nothing rises and
		// the flag stays set; a lower played level (3 of 5) just clears the flag; an unset flag
		// changes nothing.
		gc.Endfuntion ();
		Assert.Equal (expected, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (flagLeft, gc.levelscompletlist);
	}

	[Fact]
	public void MainMenuLeavesTheLevelScene ()
	{
		gamecntroler gc = Level (1);
		gc.btnpause ();
		// Leaving restores the time scale but keeps audio paused; the scene switch happens on the
		// next frame, and GameManager survives it.
		gc.btnmainmenu ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.False (gc.pausebtn.activeSelf);
		Frames (1);
		Assert.Equal ("Main_Menu", SceneManager.loadedScene);
		Assert.True (Object.FindObjectOfType<gamecntroler> () == null);
		Assert.NotNull (GameManager.instance);
	}
}
