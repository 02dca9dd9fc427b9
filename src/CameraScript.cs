/*
 * Follows a target from behind: each LateUpdate the camera eases its yaw and height toward the
 * target's yaw and height, sits distance units behind along that yaw, and looks at the target. A
 * camera named ActionCamera takes the arrow-tagged object as target on Start and assignTransform.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	// Use this for initialization
	public Transform target;
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start () {
		if(this.gameObject.name == "ActionCamera")
		{
			target = GameObject.FindWithTag("arrow").transform;	
		}
	}

	public void assignTransform()
	{
		if(this.gameObject.name == "ActionCamera")
		{
			target = GameObject.FindWithTag("arrow").transform;	
		}
	}

	void LateUpdate () {
				
				// With no target the camera keeps its current pose.
				if (!target) {
						return;		
				}
		
				float wantedRotationAngle = target.eulerAngles.y;
				float wantedHeight = target.position.y + height;
		
				float currentRotationAngle = transform.eulerAngles.y;
				float currentHeight = transform.position.y;
		
				// The Lerp factor is damping times deltaTime, e.g. 3 × 0.02 s = 0.06, closing 6%
				// of the gap per frame.
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
				Quaternion wantedRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
				transform.position = target.position;
				transform.position -= wantedRotation * Vector3.forward * distance;
		
				Vector3 temp = transform.position;
				temp.y = currentHeight;
				transform.position = temp;
		
				transform.LookAt (target);
		
		}
}
