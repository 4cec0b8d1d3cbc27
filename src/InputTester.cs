/*
 * Test component that binds logging callbacks to actions 7 and 8 when it starts, then unbinds them
 * after invokeUnbindTime seconds.
 */
using Rewired;
using UnityEngine;

public class InputTester : MonoBehaviour
{
	public float invokeUnbindTime = 3f;

	private void Start()
	{
		Bind();
		// Invoke looks up Unbind by its string name, so renaming that method silently stops this
		// timed call.
		Invoke("Unbind", invokeUnbindTime);
	}

	private void Bind()
	{
		Sprite image = Resources.Load<Sprite>("Images/Specials/default");
		Singleton<AwsomeRewiredManager>.Instance.Bind(7, image, OnPressCall, OnReleaseCall, OnDirectionCall, false);
		Singleton<AwsomeRewiredManager>.Instance.Bind(8, image, OnPressCall, OnReleaseCall, OnDirectionCall, false);
	}

	private void Unbind()
	{
		Singleton<AwsomeRewiredManager>.Instance.Unbind(7, OnPressCall, OnReleaseCall, OnDirectionCall);
		// Action 8 is unbound with null press and release arguments; only its directional callback
		// is passed.
		Singleton<AwsomeRewiredManager>.Instance.Unbind(8, null, null, OnDirectionCall);
	}

	private void OnPressCall(InputActionEventData data)
	{
		Logger.Log(data.actionId);
	}

	private void OnReleaseCall(InputActionEventData data)
	{
		Logger.Log(data.actionId);
	}

	private void OnDirectionCall(InputActionEventData data, Vector2 direction)
	{
		Logger.Log(data.actionId, direction);
	}
}
