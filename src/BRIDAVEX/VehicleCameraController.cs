/**
 * - Camera that follows the vehicle from behind and above
 * 
 **/

using UnityEngine;

namespace BRIDAVEX
{
	public class VehicleCameraController : MonoBehaviour
	{
		[System.Serializable]
		public class SmoothFollowSettings
		{
			public float distance = 6f;
			public float height = 3f;
		}

		public Transform target;
		public Transform targetFixedPosition;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		private void OnEnable ()
		{
			Follow ();
		}

		void LateUpdate ()
		{
			Follow ();
		}

		/// <summary>
		/// Puts the camera distance behind the target, against its facing, and height above it.
		/// </summary>
		void Follow ()
		{
			if (target == null)
				return;
			transform.position = target.position - target.forward * smoothFollowSettings.distance + Vector3.up * smoothFollowSettings.height;
		}
	}
}
