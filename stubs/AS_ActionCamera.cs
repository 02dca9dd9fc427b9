// Stand-in for the AS_ActionCamera asset: the game only enables and disables it, so it does nothing else.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour {
}
