/*
 * PunchData turns a punch description into a local offset, and PunchStateBehaviour passes its
 * PunchData to any subscriber each time the animator enters a state that carries it.
 */
using System;
using RootMotion.FinalIK;
using UnityEngine;


[Serializable]
public struct PunchData {
	public FullBodyBipedEffector effector;
	public PunchFromDirection punchFromDirection;
	public PunchAlignment punchAlignment;
	public Vector3 PunchPosition() {
		var pos = Vector3.zero;

		// Alignment sets the height: 0.3, 0.85 or 1.4; a value matching no case adds nothing.
		switch (punchAlignment) {
			case PunchAlignment.Bottom:
				pos.y += 0.3f;
				break;

			case PunchAlignment.Middle:
				pos.y += 0.85f;
				break;

			case PunchAlignment.Top:
				pos.y += 1.4f;
				break;
		}

		float distance = 0.25f;
		// Example: Top alignment from Bottom gives y = 1.4 - 0.25 = 1.15 with x = 0; Left with
		// Middle gives (-0.25, 0.85, 0).
		switch (punchFromDirection) {
			case PunchFromDirection.Left:
				pos.x += -distance;	
				break;
				
			case PunchFromDirection.Right:
				pos.x += distance;
				break;

			case PunchFromDirection.Bottom:
				pos.y += -distance;
				break;

			case PunchFromDirection.Top :
				pos.y += distance;
				break;
		}
		Logger.Log(pos);
		return pos;
	}

}

public class PunchStateBehaviour : StateMachineBehaviour {
	public PunchData punchData;

	public System.Action<PunchData> OnPunchDataChange;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (OnPunchDataChange != null) OnPunchDataChange(punchData);
	}
}
