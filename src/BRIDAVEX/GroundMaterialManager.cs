/**
 * - Class to assing diferent Tire Settings & Particles depending on
 * the ground material that is found on raycasting
 * 
 **/

using UnityEngine;

namespace BRIDAVEX
{
	public class GroundMaterialManager : MonoBehaviour 
	{
		public GroundMaterial[] groundMaterials = new GroundMaterial[0];

		/// <summary>
		/// Returns the first entry whose physicMaterial matches, or null when nothing matches or
		/// the array is empty. Callers must handle null.
		/// </summary>
		public GroundMaterial GetGroundMaterial(PhysicMaterial physicMaterial)
		{
			for (int i = 0, c = groundMaterials.Length; i < c; i++) 
			{
				if(groundMaterials[i].physicMaterial == physicMaterial)
				{
					return groundMaterials[i];
				}			
			}			

			return null;
		}
	}
}
