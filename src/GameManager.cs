using UnityEngine;

/// <summary>
/// The game's state that outlives scene loads: Scene 0 plays the ten levels and any other value is
/// free drive, carsno is the chosen car and setingchose the control layout. The first instance is
/// kept for the whole game, the way AdsManager keeps its own.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public int Scene;
	public int carsno;
	public int setingchose;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);
		} else if (this != instance) {
			Destroy (this.gameObject);
		}
	}
}
