/**
 * - Helper script for Rigidbody that allows to aplly an inpulse
 *
 **/

using UnityEngine;

namespace BRIDAVEX
{
	[RequireComponent (typeof(Rigidbody))]
	public class  RigidbodyImpulse : MonoBehaviour {


		public float velocity = 6f;
		public Vector3 direction = Vector3.up;
		public KeyCode key = KeyCode.E;

		private Rigidbody m_rigidbody;


        private void OnEnable() 
		{
			// Cached on enable so Update avoids a lookup; RequireComponent ensures a Rigidbody
			// exists.
			m_rigidbody = GetComponent<Rigidbody> ();
		}

		void Update () 
		{
			if (Input.GetKeyDown (key)) 
			{
				// VelocityChange ignores mass: with the defaults, each E press adds 6 units/s
				// along the normalized direction, straight up.
				m_rigidbody.AddForce (direction.normalized * velocity, ForceMode.VelocityChange);
			}
		}
	}
}
