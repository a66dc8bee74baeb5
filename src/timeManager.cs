using UnityEngine;

/// <summary>
/// The level clock. While pause is false it counts the level's time in scaled seconds; the star
/// times are set by gamecntroler for each level.
/// </summary>
public class timeManager : MonoBehaviour
{
	public float firstStarTime;
	public float SecondStarTime;
	public float ThirdStarTime;
	public bool pause = true;
	public float timer;

	void Update ()
	{
		if (!pause) {
			timer += Time.deltaTime;
		}
	}
}
