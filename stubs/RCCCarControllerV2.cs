// Stand-in for the third-party car controller: gamecntroler only declares a field of this type.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
}
