/*
 * An empty MonoBehaviour; it adds nothing to what it inherits.
 */
using UnityEngine;

namespace BRIDAVEX
{
	public class TireMarksRenderer : MonoBehaviour
	{
	}
}
