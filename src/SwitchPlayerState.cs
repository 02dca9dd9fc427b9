using UnityEngine;

public class SwitchPlayerState : MonoBehaviour {

	// set while the archer aims: animals charge only an aiming player
	public bool IsOnAim;
	// which of ButtonShoot's two guns shoots
	public bool IsShootOnTarget;
}
