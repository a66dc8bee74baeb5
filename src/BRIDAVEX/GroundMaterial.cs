/**
 * - Class to define a ground material and its new properties,
 * such as grip, resistance, particles etc...
 * 
 **/

using UnityEngine;

namespace BRIDAVEX
{
	[System.Serializable]
	public class GroundMaterial
	{
		public PhysicMaterial 	physicMaterial;
		public TireMarksRenderer marksRenderer;
		public TireParticleEmitter 	particleEmitter;

		/// <summary>
		/// Explicit values keep serialized surface types stable if the members are reordered.
		/// </summary>
		public enum SurfaceType { Hard = 0, Soft = 1 };

		public SurfaceType surfaceType = SurfaceType.Hard;
		public float grip = 1.0f;
		public float drag = 0.1f;
	}
}
