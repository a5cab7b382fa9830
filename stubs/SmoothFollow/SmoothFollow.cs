// Stand-in for SmoothFollow, Unity's Standard Assets camera script (outside code no registry serves):
// at each LateUpdate the camera stands behind and above its target and looks at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	const float distance = 10;
	const float height = 5;

	void LateUpdate()
	{
		if (!target) return;
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
