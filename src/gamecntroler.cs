/*
 * Runs one driving level in a Unity scene. On start it tints up to ten car renderers from saved
 * color choices and picks the player's car by GameManager's car index. It then aims the follow
 * camera at that car and, in scene mode 0, places the car, level objects, star times and goal
 * trigger for the saved level number. A short coroutine finishes the start, and Update swaps the
 * drive and brake buttons by a slider value while controls are shown. Button handlers pause and
 * resume, switch among three control layouts kept in GameManager.setingchose, adjust the camera
 * and reload scenes, sharing progress through the PlayerPrefs keys levelConditions and Level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gamecntroler : MonoBehaviour
{
	public GameObject[] dialogue_box;
	public GameObject splashobj;
	public GameObject steerslider;
	public GameObject gasslider;
	public GameObject camslider;
	/// <summary>
	/// Camera anchor for each car, indexed by GameManager.instance.carsno in step with Mainplayer;
	/// Start hands the chosen one to the camera controller as its fixed position.
	/// </summary>
	public GameObject[] innerCamera;
	public Slider steer;
	public Slider gascontrols;
	/// <summary>
	/// h keeps the last camera-height slider value multiplied by 5, as worked out in heightcam.
	/// </summary>
	float h, d;
	public Slider heightcamera;
	/// <summary>
	/// Entry i is tinted from the PlayerPrefs key color[i]; Start reads keys 0 to 9 and indexes an
	/// entry only when its key holds 1 to 4.
	/// </summary>
	public Renderer[] CarRend;
	public Text coins;
	/// <summary>
	/// Coin total read from the PlayerPrefs key coin at start and shown in the coins text.
	/// </summary>
	public int coin;

	public GameObject Main_player;
	/// <summary>
	/// Player cars indexed by GameManager.instance.carsno; the picked one becomes Main_player and
	/// is the object moved, frozen and followed by the camera.
	/// </summary>
	public GameObject[] Mainplayer;
	/// <summary>
	/// Level set-ups; level n enables entry n-1, so levels 1 to 10 use entries 0 to 9.
	/// </summary>
	public GameObject[] levelsdata;
	public Text leveltext;
	public GameObject[] dumyplayer;

	/// <summary>
	/// Indexed by the same carsno as Mainplayer; outside scene mode 0 Start turns off the entry for
	/// the chosen car.
	/// </summary>
	public GameObject[] arrowsarray;

	public GameObject timemangerobj;


	public GameObject racebtn;

	/// <summary>
	/// True while camobjis is shown and camslider hidden; camera() flips it.
	/// </summary>
	public bool cam = true;
	/// <summary>
	/// Flipped by camposition(); Start sets it true.
	/// </summary>
	public bool campostion ;

	public GameObject timerdialog;
	float leveltime;
	public bool timeoverchk;
	public bool levelcompltchk;
	public bool gameoverchk;
	/// <summary>
	/// The four flags are cleared while paused and set true again by resume_game and
	/// DeactiveDialogueBox; btnpause acts only while pausechk is true.
	/// </summary>
	public bool pausechk;
	

	public GameObject btntouch;
	public GameObject btnsteering;
	public GameObject handbrakis;

	public GameObject imrdrive;
	public GameObject imgreverse;
	/// <summary>
	/// Read by Update each frame to choose between the drive set and the reverse-and-brake set of
	/// buttons.
	/// </summary>
	public Slider slidervalget;
	public GameObject transparentobj;

	public GameObject brakebtn;
	RCCCarControllerV2 rcccnrl;

	/// <summary>
	/// Gate for Endfuntion: Level can advance only while this is true, and Endfuntion clears it
	/// again.
	/// </summary>
	public bool levelscompletlist = false;
	public GameObject rccmaincamera;
	public GameObject leftbtn;
	public GameObject rateusdilog;
	public GameObject rightbtn;
	public bool park = true;
	public GameObject sliderobjis;
	public GameObject geardriveoptn;
	public GameObject steeringoptn;
	public GameObject breakoptn;
	public GameObject camobjis;
	/// <summary>
	/// Set true by waitforthreescnd just before its per-level checks, so the checks that test it
	/// always pass.
	/// </summary>
	bool levelstartchk = false;
	public GameObject pausedialog;
	public GameObject gameoverdialog;
	public GameObject levlecompletedialog;
	public GameObject levleallgamecomplet;
	public GameObject timeoverdialog;
	public GameObject trigringobj;
	public GameObject trigringobj2;
	int playerindex;
	/// <summary>
	/// Build index reloaded by next_level, replay_game and skip_level.
	/// </summary>
	private int sceneindex = 4;
	/// <summary>
	/// Copy of PlayerPrefs levelConditions taken in Start; it picks the level set-up there and the
	/// trigger spot in waitforthreescnd.
	/// </summary>
	int levelNumber = 0;
    public GameObject pausebtn;

	bool lavalreplycompltchk = true;
	/// <summary>
	/// True until waitforthreescnd runs; while true Update leaves the race and brake buttons alone,
	/// and Start uses it to run the opening step.
	/// </summary>
	bool waitingForStart = true;
	/// <summary>
	/// True while in-game controls are shown: ScaleChangetoOne sets it, ScaleChangetoZero clears
	/// it, and Update swaps buttons only while it holds.
	/// </summary>
	bool scalone = true;
	float stuntEndTime = -1f;





	void Start ()
	{




		// Each saved choice from 1 to 4 maps to one fixed Color32; any other value, including the
		// 0 that PlayerPrefs returns for an unset key, leaves the material as it is. The same
		// pattern repeats for keys color[1] to color[9].
		if (PlayerPrefs.GetInt ("color[0]") == 1) {
			CarRend [0].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[0]") == 2) {
			CarRend [0].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[0]") == 3) {
			CarRend [0].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[0]") == 4) {
			CarRend [0].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[1]") == 1) {
			CarRend [1].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[1]") == 2) {
			CarRend [1].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[1]") == 3) {
			CarRend [1].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[1]") == 4) {
			CarRend [1].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[2]") == 1) {
			CarRend [2].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[2]") == 2) {
			CarRend [2].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[2]") == 3) {
			CarRend [2].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[2]") == 4) {
			CarRend [2].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[3]") == 1) {
			CarRend [3].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[3]") == 2) {
			CarRend [3].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[3]") == 3) {
			CarRend [3].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[3]") == 4) {
			CarRend [3].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[4]") == 1) {
			CarRend [4].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[4]") == 2) {
			CarRend [4].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[4]") == 3) {
			CarRend [4].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[4]") == 4) {
			CarRend [4].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[5]") == 1) {
			CarRend [5].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[5]") == 2) {
			CarRend [5].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[5]") == 3) {
			CarRend [5].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[5]") == 4) {
			CarRend [5].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[6]") == 1) {
			CarRend [6].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[6]") == 2) {
			CarRend [6].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[6]") == 3) {
			CarRend [6].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[6]") == 4) {
			CarRend [6].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[7]") == 1) {
			CarRend [7].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[7]") == 2) {
			CarRend [7].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[7]") == 3) {
			CarRend [7].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[7]") == 4) {
			CarRend [7].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[8]") == 1) {
			CarRend [8].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[8]") == 2) {
			CarRend [8].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[8]") == 3) {
			CarRend [8].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[8]") == 4) {
			CarRend [8].material.color = new Color32 (225, 181, 0, 255);
		}
		if (PlayerPrefs.GetInt ("color[9]") == 1) {
			CarRend [9].material.color = new Color32 (0, 197, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[9]") == 2) {
			CarRend [9].material.color = new Color32 (212, 0, 0, 255);
		} else if (PlayerPrefs.GetInt ("color[9]") == 3) {
			CarRend [9].material.color = new Color32 (0, 10, 208, 255);
		} else if (PlayerPrefs.GetInt ("color[9]") == 4) {
			CarRend [9].material.color = new Color32 (225, 181, 0, 255);
		}


	
		coin = PlayerPrefs.GetInt ("coin");
		// The saved total is shown as text; nothing in this class changes coin afterwards.
		coins.text = "" + coin;
		campostion = true;
		levelscompletlist = false;


		// levelConditions holds the level to play; next_level and skip_level raise it before
		// reloading, and replay_game keeps it.
		levelNumber = PlayerPrefs.GetInt ("levelConditions");
		// In scene mode 0 the time scale drops to 0 and the controls are hidden, then
		// DeactiveDialogueBox sets time back to 1, sets all four flags true and restores the
		// controls, so the lines before it only reset state in between.
		if (GameManager.instance.Scene == 0) {
			Time.timeScale = 0f;
			ScaleChangetoZero ();
			gameoverchk = false;
			levelcompltchk = false;
			timeoverchk = false;
			pausechk = false;
			DeactiveDialogueBox ();
		} else {
			// Any other scene mode runs without level data: the timer dialog and goal trigger are
			// hidden and the chosen car's arrowsarray entry is turned off.
			arrowsarray [GameManager.instance.carsno].SetActive (false);
			Time.timeScale = 1f;
			ScaleChangetoOne ();
			timerdialog.SetActive (false);
			timeoverchk = true;
			levelcompltchk = true;
			gameoverchk = true;
			pausechk = true;
			trigringobj.SetActive (false);
		}
	
		// Mainplayer, innerCamera and arrowsarray are all indexed by carsno, so they must list the
		// cars in the same order.
		Main_player = Mainplayer [GameManager.instance.carsno];
		Main_player.GetComponent<Rigidbody> ().isKinematic = false;
	
		Main_player.SetActive (true);

		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().targetFixedPosition = innerCamera[GameManager.instance.carsno].transform;
		// Distance 6 and height 3 are what heightcam gives for a slider value of 0.
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().smoothFollowSettings.distance = 6;
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().smoothFollowSettings.height = 3;
		// waitingForStart is still true on this first pass, so the opening step always runs here.
		if (waitingForStart) {


			// Nudges the car 4 units along -x; the spawn points below overwrite this for levels 1
			// to 10 in mode 0, and the fixed spot does in other modes, so it remains only for
			// other level numbers in mode 0.
			Main_player.transform.position = new Vector3 (Main_player.transform.position.x - 4, Main_player.transform.position.y, Main_player.transform.position.z);
			sliderobjis.SetActive (false);
			AdsManager.Instance.hideBanner ();
			// Started by name with a wait of 0; the part after its yield still runs on a later
			// frame, after the rest of Start has placed the car.
			StartCoroutine ("waitforthreescnd", 0f);
		}

		// Spawn points repeat in a cycle: levels 1, 4, 7 and 10 share one, levels 2, 6 and 9
		// another, and levels 3, 5 and 8 the third, each facing 180 degrees about y. Level n
		// enables levelsdata[n-1] and sets the three star times on the time manager.
		if (GameManager.instance.Scene == 0) {
			if (levelNumber == 1) {
				leveltext.text = "1";
			
				Main_player.transform.position = new Vector3 (533.146f, 1, 473.04f);
			

				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [0].SetActive (true);
				// Level 1 has the shortest star times (25, 35, 50); levels 2 to 6 use 35/45/55,
				// level 7 uses 40/50/60 and levels 8 to 10 use 45/55/65.
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 25f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 50f;

			}
			if (levelNumber == 2) {
				leveltime = 60f;
				leveltext.text = "2";
				Main_player.transform.position = new Vector3 (345.6935f, 1f, 208.8116f);
			

				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [1].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 55f;
			}

			if (levelNumber == 3) {
				leveltime = 80f;
				leveltext.text = "3";
				Main_player.transform.position = new Vector3 (-322.77f, 11.48f, 269.4124f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [2].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 55f;

			}
			if (levelNumber == 4) {
				leveltime = 120f;
				leveltext.text = "4";
				Main_player.transform.position = new Vector3 (533.146f, 1f, 473.04f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [3].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 55f;

			}
			if (levelNumber == 5) {
				leveltime = 140f;
				leveltext.text = "5";
				Main_player.transform.position = new Vector3 (-322.77f, 11.48f, 269.4124f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [4].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 55f;

			}
			if (levelNumber == 6) {
				leveltime = 180f;
				leveltext.text = "6";
				Main_player.transform.position = new Vector3 (345.6935f, 1f, 208.8116f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [5].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 35f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 55f;

			}
			// Level 8 is checked before level 7; each test matches one exact value of levelNumber,
			// so the order changes nothing.
			if (levelNumber == 8) {
				leveltime = 290f;
				leveltext.text = "8";
				Main_player.transform.position = new Vector3 (-322.77f, 11.48f, 269.4124f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [7].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 55f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 65f;
			}
			if (levelNumber == 7) {
				leveltime = 200f;
				leveltext.text = "7";
				Main_player.transform.position = new Vector3 (533.146f, 1f, 473.04f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [6].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 40f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 50f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 60f;
			}
			// The else below pairs only with level 9; since levelNumber can match just one value,
			// level 10 is still reached when it holds 10.
			if (levelNumber == 9) {
				leveltime = 220f;
				leveltext.text = "9";
				Main_player.transform.position = new Vector3 (345.6935f, 1f, 208.8116f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [8].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 55f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 65f;
			} else if (levelNumber == 10) {
				leveltime = 240f;
				leveltext.text = "" + levelNumber;
				Main_player.transform.position = new Vector3 (533.146f, 1f, 473.04f);
				Main_player.transform.rotation = Quaternion.Euler (0, 180f, 0);
				levelsdata [9].SetActive (true);
				timemangerobj.GetComponent<timeManager> ().firstStarTime = 45f;
				timemangerobj.GetComponent<timeManager> ().SecondStarTime = 55f;
				timemangerobj.GetComponent<timeManager> ().ThirdStarTime = 65f;
			}
		} else {
			// Outside scene mode 0 every car starts at this one spot, facing 0 degrees.
			Main_player.transform.position = new Vector3 (143.19f, 0.63f, 103.31f);
			Main_player.transform.rotation = Quaternion.Euler (0, 0f, 0);
		}

		// Switching the camera controller off and on makes Unity run its OnDisable and OnEnable,
		// if it has them, now that the target and the car's pose are final.
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().enabled = false;
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().enabled = true;
		// Set in both modes after setup, so in mode 0 it replaces the false that
		// DeactiveDialogueBox wrote earlier in Start.
		timemangerobj.GetComponent<timeManager> ().pause = true;
		AdsManager.Instance.hideBanner ();
	}

	/// <summary>
	/// Runs once after the start delay. It turns on the main camera, clears waitingForStart so
	/// Update's gear-button swap can run, and moves the goal trigger (trigringobj) to the spot for
	/// the current level.
	/// </summary>
	IEnumerator waitforthreescnd (float waitTime)
	{
		// WaitForSeconds counts scaled time; Start leaves timeScale at 1 in both modes, so this
		// wait ends.
		yield return new WaitForSeconds (waitTime);
		rccmaincamera.SetActive (true);

		waitingForStart = false;
		levelstartchk = true;
		AudioListener.pause = false;
		// Goal trigger spots follow the spawn cycle in Start: levels 1, 4 and 7 share one, levels
		// 2, 6 and 9 another, levels 3, 5 and 8 a third, and level 10 has its own. Levels 2 to 10
		// also reactivate the car and aim the camera at it again; level 1 only moves the trigger.
		if (GameManager.instance.Scene == 0) {
			if (levelNumber == 1) {
				AudioListener.pause = false;
				trigringobj.transform.position = new Vector3 (533.56f, 2.5f, -114.29f);

			}
			if (levelNumber == 2 && levelstartchk) {
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;
				Main_player.SetActive (true);
				trigringobj.transform.position = new Vector3 (346.23f, 0.68f, -446.11f);

			}
			if (levelNumber == 3 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (-322.78f, 0.68f, -255.68f);

			}
			if (levelNumber == 4 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (533.56f, 2.5f, -114.29f);

			}
			if (levelNumber == 5 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (-322.78f, 0.68f, -255.68f);

			}
			if (levelNumber == 6 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (346.23f, 0.68f, -446.11f);

			}
			if (levelNumber == 7 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (533.56f, 2.5f, -114.29f);

			}
			if (levelNumber == 8 && levelstartchk) {
				Main_player.SetActive (true);
				AudioListener.pause = false;
				rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

				trigringobj.transform.position = new Vector3 (-322.78f, 0.68f, -255.68f);

			}
			if (levelNumber == 9) {
				if (levelstartchk) {


					Main_player.SetActive (true);
					AudioListener.pause = false;
					rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

					trigringobj.transform.position = new Vector3 (346.23f, 0.68f, -446.11f);

				}
			} else if (levelNumber == 10) {
				
				if (levelstartchk) {
					

					Main_player.SetActive (true);
					AudioListener.pause = false;
					rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;

					trigringobj.transform.position = new Vector3 (533.65f, 0.68f, -300.46f);

				}
			}
		}
	}

	/// <summary>
	/// Applies a control layout from GameManager.instance.setingchose. Value 0 shows race, brake
	/// and handbrake buttons with the left and right arrows and the gear option. Value 1 shows only
	/// the steer and gas sliders. Value 2 shows the touch control and the steering option at scale
	/// 1.2, with the arrows hidden. Widgets are hidden both by SetActive(false) and by zero scale,
	/// so switching one on elsewhere keeps it invisible until a scale is set again. Any other value
	/// changes nothing.
	/// </summary>
	public void btnchoseoptn ()
	{


		if (GameManager.instance.setingchose == 0) {
			gasslider.SetActive (false);			
			steerslider.SetActive (false);		   
			btnsteering.SetActive (true);			
			racebtn.SetActive (true);			
			brakebtn.SetActive (true);			
			handbrakis.SetActive (true);			
			btntouch.SetActive (false);		   
			racebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);			
			brakebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);		   
			handbrakis.transform.localScale = new Vector3 (0.8f, 0.8f, 1);			
			geardriveoptn.SetActive (true);			
			steeringoptn.SetActive (false);		   
			steeringoptn.transform.localScale = new Vector3 (0, 0, 0);		   
			leftbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);			
			rightbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);			
			leftbtn.SetActive (true);			
			rightbtn.SetActive (true);
		} else if (GameManager.instance.setingchose == 1) {


			steerslider.SetActive (true);			
			gasslider.SetActive (true);			
			btnsteering.SetActive (false);			
			btntouch.SetActive (false);			
			leftbtn.SetActive (false);			
			rightbtn.SetActive (false);			
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);			
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);			
			racebtn.SetActive (false);			
			brakebtn.SetActive (false);			
			handbrakis.SetActive (false);			
			racebtn.transform.localScale = new Vector3 (0, 0, 0);			
			brakebtn.transform.localScale = new Vector3 (0, 0, 0);			
			handbrakis.transform.localScale = new Vector3 (0, 0, 0);			
			geardriveoptn.SetActive (false);			
			steeringoptn.SetActive (false);			
			steeringoptn.transform.localScale = new Vector3 (0, 0, 0);
		} else if (GameManager.instance.setingchose == 2) {


			gasslider.SetActive (false);			
			steerslider.SetActive (false);			
			btnsteering.SetActive (false);			
			geardriveoptn.SetActive (true);			
			btntouch.SetActive (true);			
			leftbtn.SetActive (false);			
			rightbtn.SetActive (false);			
			racebtn.SetActive (true);			
			brakebtn.SetActive (true);			
			handbrakis.SetActive (true);			
			racebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);			
			brakebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);		   
			handbrakis.transform.localScale = new Vector3 (0.8f, 0.8f, 1);		   
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);		   
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);		   
			brakebtn.SetActive (true);			
			handbrakis.SetActive (true);			
			steeringoptn.SetActive (true);		   
			steeringoptn.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
	}
	/// <summary>
	/// Shows the transparentobj overlay; it takes no arguments.
	/// </summary>
	void tansparenimg ()
	{
		transparentobj.SetActive (true);
	}
	/// <summary>
	/// Locks the screen to landscape every frame. After the start coroutine has run, and while
	/// controls are shown in a layout other than 0, it reads slidervalget. At 0 or below, the race
	/// button and drive image show and the brake button is hidden and scaled to 0. Above 0, say
	/// 0.3, the reverse image and brake button show and the race button is hidden. Because this
	/// runs every frame, it overrides the race and brake visibility that other methods set in
	/// layouts 1 and 2.
	/// </summary>
	void Update ()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		if (!waitingForStart) {
			if (slidervalget.value <= 0 && scalone && GameManager.instance.setingchose != 0) {

				racebtn.SetActive (true);
				imrdrive.SetActive (true);
				imgreverse.SetActive (false);
				brakebtn.SetActive (false);
				racebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);
				brakebtn.transform.localScale = new Vector3 (0, 0, 0);
			} else if (slidervalget.value > 0 && scalone && GameManager.instance.setingchose != 0) {

				imrdrive.SetActive (false);
				imgreverse.SetActive (true);
				racebtn.SetActive (false);
				brakebtn.SetActive (true);
				racebtn.transform.localScale = new Vector3 (0, 0, 0);
				brakebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);
			}
		}
	}
    /// <summary>
    /// Restores the in-game HUD and sets scalone so that Update resumes its button swap; the timer
    /// dialog returns only in scene mode 0. Layouts 1 and 2 both bring back the left and right
    /// arrows, brake and handbrake at their normal scales, and layout 1 also scales the steering
    /// option to 1.2. Layout 0 shows the steer and gas sliders and hides and zero-scales every
    /// button and the gear and steering options.
    /// </summary>
    public void ScaleChangetoOne()
    {
		scalone = true;
		if (GameManager.instance.Scene == 0) {
			timerdialog.SetActive (true);
		}
		pausebtn.SetActive (true);
		handbrakis.SetActive (true);
		AudioListener.pause = false;
		pausebtn.transform.localScale = new Vector3 (0.8878384f, 0.8878384f, 0.8878384f);
		geardriveoptn.SetActive (true);
		breakoptn.SetActive (true);
		camobjis.SetActive (true);
		
		if (GameManager.instance.setingchose==1) {
			geardriveoptn.SetActive (true);
			steerslider.SetActive (false);
			gasslider.SetActive (false);
			btnsteering.SetActive (false);
			btntouch.SetActive (false);
			leftbtn.SetActive (true);
			rightbtn.SetActive (true);
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);
			steeringoptn.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			leftbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			rightbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			racebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1f);
			brakebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1f);
			handbrakis.transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
		} else if (GameManager.instance.setingchose==2) {
			geardriveoptn.SetActive (true);
			steerslider.SetActive (false);
			gasslider.SetActive (false);
			btnsteering.SetActive (false);
			btntouch.SetActive (false);
			leftbtn.SetActive (true);
			rightbtn.SetActive (true);
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);
			racebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);
			brakebtn.transform.localScale = new Vector3 (0.8f, 0.7f, 1);
			handbrakis.transform.localScale = new Vector3 (0.8f, 0.8f, 1);
			leftbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			rightbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
		} else if (GameManager.instance.setingchose==0) {
			btntouch.SetActive (false);
			steerslider.SetActive (true);
			gasslider.SetActive (true);
			btnsteering.SetActive (false);
			geardriveoptn.SetActive (false);
			steeringoptn.SetActive (false);
			btntouch.SetActive (false);
			leftbtn.SetActive (false);
			rightbtn.SetActive (false);
			racebtn.SetActive (false);
			brakebtn.SetActive (false);
			handbrakis.SetActive (false);
			racebtn.transform.localScale = new Vector3 (0f, 0f, 0f);
			brakebtn.transform.localScale = new Vector3 (0f, 0f, 0f);
			handbrakis.transform.localScale = new Vector3 (0f, 0f, 0f);
			leftbtn.transform.localScale = new Vector3 (0f, 0f, 0f);
			rightbtn.transform.localScale = new Vector3 (0f, 0f, 0f);
		}
		pausebtn.SetActive (true);

	}

	/// <summary>
	/// Deactivates and zero-scales the driving buttons, pause button, timer dialog, camera slider,
	/// drive and reverse images and option groups, and clears scalone so Update stops swapping race
	/// and brake while they are hidden. It is called before pausing, on leaving for the main menu,
	/// and in Start just before DeactiveDialogueBox brings things back.
	/// </summary>
	public void ScaleChangetoZero(){
		racebtn.SetActive (false);
		brakebtn.SetActive (false);
		leftbtn.SetActive (false);
		rightbtn.SetActive (false);
		handbrakis.SetActive (false);
		scalone = false;

		timerdialog.SetActive (false);
		btnsteering.SetActive (false);
		btntouch.SetActive (false);
        pausebtn.SetActive (false);
		camslider.SetActive (false);
		steeringoptn.transform.localScale = new Vector3 (0,0,0);
		racebtn.transform.localScale = new Vector3 (0f, 0f, 0f);
		brakebtn.transform.localScale = new Vector3 (0f, 0f, 0f);
		leftbtn.transform.localScale = new Vector3 (0, 0, 0);		   
		rightbtn.transform.localScale = new Vector3 (0, 0, 0);			 
		pausebtn.transform.localScale = new Vector3 (0f, 0f, 0f);		   
		handbrakis.transform.localScale = new Vector3 (0f, 0f, 0f);			
		imrdrive.SetActive (false);			
		imgreverse.SetActive (false);		   
		geardriveoptn.SetActive (false);		   
		breakoptn.SetActive (false);	   
		camobjis.SetActive (false);
		pausebtn.SetActive(false);
	}

	/// <summary>
	/// Undoes btnpause: frees the car's Rigidbody, runs time at 1, sets the four flags true so
	/// pausing works once more, hides the pause dialog and restores the HUD through
	/// ScaleChangetoOne.
	/// </summary>
	public void resume_game ()
	{
		AdsManager.Instance.hideBanner ();
		Main_player.GetComponent<Rigidbody> ().isKinematic = false;
		Time.timeScale = 1f;
		gameoverchk = true;
		levelcompltchk = true;
		timeoverchk = true;
		pausechk = true;
		pausedialog.SetActive (false);
		ScaleChangetoOne ();
		AudioListener.pause = false;

	}

	/// <summary>
	/// Both branches aim the camera at Main_player, so from call to call only campostion flips.
	/// </summary>
	public void camposition(){

		if (campostion) {
			rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;
			campostion = false;

		} else if (!campostion) {
			rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().target = Main_player.transform;
			campostion = true;

		}


	}

	public void btnpause ()
	{

		


		// It clears pausechk, so a repeat tap while paused does nothing until resume_game or
		// DeactiveDialogueBox sets it again.
		if (pausechk) {
			AdsManager.Instance.showUnityApplovinAdmob ();

			AdsManager.Instance.showBanner ();
			ScaleChangetoZero ();
			// A kinematic Rigidbody no longer responds to physics forces, so the car holds still
			// while paused; resume_game sets it back.
			Main_player.GetComponent<Rigidbody> ().isKinematic = true;
			AudioListener.pause = true;
			gameoverchk = false;
			levelcompltchk = false;
			timeoverchk = false;
			pausedialog.SetActive (true);
			pausechk = false;
			// Time is frozen last, after the ad calls and UI changes.
			Time.timeScale = 0f;

		} 
	}

	/// <summary>
	/// Shows the pause dialog and freezes time after a delay. WaitForSeconds counts scaled time, so
	/// with a positive waitTime this must start while timeScale is above 0 or it never resumes.
	/// </summary>
	IEnumerator pausedelly (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		pausedialog.SetActive (true);
		Time.timeScale = 0f;
	}

	public void btnmainmenu ()
	{
		// Time.timeScale carries over into the next scene, so it is set back to 1 before leaving.
		Time.timeScale = 1f;
		// AudioListener.pause is a static setting and stays set after the load unless the next
		// scene clears it.
		AudioListener.pause = true;
		ScaleChangetoZero ();
		// Reads levelConditions and writes the same value back, leaving the saved level as it was.
		int current_level = PlayerPrefs.GetInt ("levelConditions");
        PlayerPrefs.SetInt ("levelConditions", current_level);
        Application.LoadLevel("Main_Menu");
	}



	/// <summary>
	/// Same exit as btnmainmenu but waits first, in scaled time, and shows an interstitial ad; it
	/// leaves timeScale and audio as they are.
	/// </summary>
	IEnumerator mainmenuadd (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		AdsManager.Instance.ShowInterstitail ();
		int current_level = PlayerPrefs.GetInt ("levelConditions");
        PlayerPrefs.SetInt ("levelConditions", current_level);
        Application.LoadLevel("Main_Menu");
	}

	/// <summary>
	/// Raises levelConditions by one and reloads build index sceneindex, so the next Start sets up
	/// the following level; for example, a saved 3 becomes 4 and Start enables levelsdata[3]. The
	/// Level key is left alone here.
	/// </summary>
	public void next_level ()
	{
		Time.timeScale = 1f;
		AdsManager.Instance.hideBanner ();
		int levelup = PlayerPrefs.GetInt ("levelConditions");
		PlayerPrefs.SetInt ("levelConditions", levelup + 1);
		levelscompletlist = true;
		splashobj.SetActive (true);
		Application.LoadLevel (sceneindex);
		splashobj.SetActive (true);
    }

    public void skip_level ()
    {

        // Runs only when a Unity Ads ad is ready; otherwise the tap does nothing.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            levelscompletlist = true;
			// Endfuntion runs before levelConditions is raised, so it compares the old value: with
			// Level 5 and levelConditions 5 both end at 6, while with levelConditions 3 Level
			// stays 5 and levelConditions becomes 4.
			Endfuntion();
            int levelup = PlayerPrefs.GetInt("levelConditions");
            PlayerPrefs.SetInt("levelConditions", levelup + 1);
            splashobj.SetActive (true);
            Application.LoadLevel(sceneindex);
        }
    }

    /// <summary>
    /// Writes levelConditions back unchanged and reloads sceneindex, so Start sets up the same
    /// level again.
    /// </summary>
    public void replay_game ()
    {
		Time.timeScale = 1f;
		AdsManager.Instance.hideBanner ();

        
		AudioListener.pause = true;
		int levelshow = PlayerPrefs.GetInt ("levelConditions");
		PlayerPrefs.SetInt ("levelConditions", levelshow);
		splashobj.SetActive (true);
		Application.LoadLevel (sceneindex);
		splashobj.SetActive (true);


	}

	/// <summary>
	/// Raises the Level key by one only when levelscompletlist is set, Level lies in 1 to 76 and
	/// levelConditions equals Level. It then clears levelscompletlist, so a second call raises
	/// nothing. At Level 76 it goes to 77, after which the range check fails.
	/// </summary>
	public void Endfuntion()
	{
		
        if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 76 && levelscompletlist)
        {
            int leveling = PlayerPrefs.GetInt("Level");
            if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("Level", leveling + 1);
            }

			levelscompletlist = false;
        }
	}

	/// <summary>
	/// Maps the camera-height slider to follow settings: h is the value times 5, height is 3 + 1.4h
	/// and distance is 6 - h. A value of 0.4 gives h = 2, height 5.8 and distance 4; a value of 0
	/// gives the 3 and 6 that Start sets.
	/// </summary>
	public void heightcam ()
	{
		h = heightcamera.value * 5;
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().smoothFollowSettings.height = 3 + (h * 1.4f);
		rccmaincamera.GetComponent<BRIDAVEX.VehicleCameraController> ().smoothFollowSettings.distance = 6 - h;
	}

	/// <summary>
	/// Pointer-up handler that puts the steer slider back to 0 when it is released.
	/// </summary>
	public void steerpointerup ()
	{
		steer.value = 0;
	}

	/// <summary>
	/// Pointer-up handler that puts the gas slider back to 0 when it is released.
	/// </summary>
	public void gaspointerup ()
	{
		gascontrols.value = 0;
	}

	/// <summary>
	/// Toggles between showing camslider and camobjis; cam starts true, so the first call shows the
	/// slider.
	/// </summary>
	public void camera ()
	{
	     {
		if (cam) {
			camslider.SetActive (true);
			camobjis.SetActive (false);
			cam = false;
		} else {
			cam = true;
			camobjis.SetActive (true);
			camslider.SetActive (false);
		}
	}
	}

	/// <summary>
	/// Lets the game run: unpauses the time manager, sets the four flags true, runs time at 1 and
	/// restores the HUD. Start calls it in scene mode 0 right after hiding everything.
	/// </summary>
	public void DeactiveDialogueBox ()
	{
		
		timemangerobj.GetComponent<timeManager> ().pause = false;

		gameoverchk = true;
		levelcompltchk = true;
		timeoverchk = true;
		pausechk = true;
		Time.timeScale = 1f;
		ScaleChangetoOne ();

	}

    /// <summary>
    /// resume_game runs first, and its ScaleChangetoOne lays out controls for the old setingchose.
    /// The lines after it set the steering-wheel layout, and setingchose is stored as 1 last, so
    /// later calls to ScaleChangetoOne use layout 1.
    /// </summary>
    public void steering()
    {
        resume_game();
		gasslider.SetActive(false);
        steerslider.SetActive(false);
        geardriveoptn.SetActive(true);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);
        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        racebtn.transform.localScale = new Vector3(0.8f, 0.7f, 1);
        brakebtn.transform.localScale = new Vector3(0.8f, 0.7f, 1);
        handbrakis.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        leftbtn.transform.localScale = new Vector3(0, 0, 0);
        rightbtn.transform.localScale = new Vector3(0, 0, 0);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);		
		steeringoptn.SetActive(true);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		GameManager.instance.setingchose = 1;

	}

    /// <summary>
    /// Switches to the steer and gas sliders and stores setingchose 0; in that layout Update no
    /// longer toggles the race and brake buttons, so they stay hidden.
    /// </summary>
    public void slider()
    {
        resume_game();
        steerslider.SetActive(true);
        gasslider.SetActive(true);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);
        leftbtn.transform.localScale = new Vector3(0, 0, 0);
        rightbtn.transform.localScale = new Vector3(0, 0, 0);
        racebtn.SetActive(false);
        brakebtn.SetActive(false);
        handbrakis.SetActive(false);
        racebtn.transform.localScale = new Vector3(0f, 0f, 0f);
        brakebtn.transform.localScale = new Vector3(0f, 0f, 0f);
        handbrakis.transform.localScale = new Vector3(0f, 0f, 0f);
        geardriveoptn.SetActive(false);
        steeringoptn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(0, 0, 0);
        GameManager.instance.setingchose = 0;
    }

    /// <summary>
    /// Switches to the arrow-button layout with race, brake and handbrake and stores setingchose 2,
    /// the value for which ScaleChangetoOne keeps the arrows and Update keeps swapping race and
    /// brake.
    /// </summary>
    public void butons()
    {
        resume_game();
		gasslider.SetActive(false);
		steerslider.SetActive(false);
        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        racebtn.transform.localScale = new Vector3(0.8f, 0.7f, 1);
        brakebtn.transform.localScale = new Vector3(0.8f,0.7f,1);
        handbrakis.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        geardriveoptn.SetActive(true);
        steeringoptn.SetActive(false);
		steeringoptn.transform.localScale = new Vector3(0, 0, 0);
        leftbtn.transform.localScale = new Vector3(0.9497759f, 1.354724f, 0.7628521f);
        rightbtn.transform.localScale = new Vector3(0.9497759f, 1.354724f, 0.7628521f);
        leftbtn.SetActive(true);
        rightbtn.SetActive(true);
		GameManager.instance.setingchose = 2;
	}
}
