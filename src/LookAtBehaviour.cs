/*
 * Each frame, turns this object to face Target, and skips the frame while Target is null.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{
	public Transform Target;

	private void Update()
	{
		if (Target != null)
		{
			base.transform.LookAt(Target);
		}
	}
}
