/*
 * Keeps three lists of input callbacks for each of six fixed action ids: one for just-pressed
 * events, one for released events and one for directional events that also carry a Vector2. The
 * constructor gives every id in actions an empty list of each kind, so lookups for those ids
 * always succeed. Any other id makes the dictionary indexers throw KeyNotFoundException. The class
 * has no add or remove methods, so the lists can be changed only through the public dictionaries.
 */
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

public class CallbackActionsStorer
{
	public enum CallbackType
	{
		ButtonJustPressed,
		ButtonJustReleased,
		Directional
	}

	/// <summary>
	/// Static and shared by every instance. A duplicate id here would make Dictionary.Add throw in
	/// the constructor.
	/// </summary>
	public static int[] actions = new int[6] { 7, 8, 6, 9, 12, GameInputActionType.CancelButton };

	public Dictionary<int, List<Action<InputActionEventData>>> justPressedCallbacks = new Dictionary<int, List<Action<InputActionEventData>>>();

	public Dictionary<int, List<Action<InputActionEventData>>> releasedCallbacks = new Dictionary<int, List<Action<InputActionEventData>>>();

	public Dictionary<int, List<Action<InputActionEventData, Vector2>>> directionalCallbacks = new Dictionary<int, List<Action<InputActionEventData, Vector2>>>();

	public CallbackActionsStorer()
	{
		for (int i = 0; i < actions.Length; i++)
		{
			int item = actions[i];
			justPressedCallbacks.Add(item, new List<Action<InputActionEventData>>());
			releasedCallbacks.Add(item, new List<Action<InputActionEventData>>());
			directionalCallbacks.Add(item, new List<Action<InputActionEventData, Vector2>>());
		}
	}

	public bool IsActionEmpty(int actionID)
	{
		// The id counts as empty only when all three of its lists are empty.
		if (justPressedCallbacks[actionID].Count == 0 && releasedCallbacks[actionID].Count == 0)
		{
			return directionalCallbacks[actionID].Count == 0;
		}
		return false;
	}

	public bool IsActionEmpty(int actionID, CallbackType callbackType)
	{
		switch (callbackType)
		{
		case CallbackType.ButtonJustPressed:
			return justPressedCallbacks[actionID].Count == 0;
		case CallbackType.ButtonJustReleased:
			return releasedCallbacks[actionID].Count == 0;
		case CallbackType.Directional:
			return directionalCallbacks[actionID].Count == 0;
		// This branch is reached only by a value outside the three named enum members.
		default:
			return true;
		}
	}

	public bool ContainsKey(int actionID, CallbackType callbackType, Action<InputActionEventData> key)
	{
		switch (callbackType)
		{
		case CallbackType.ButtonJustPressed:
			return justPressedCallbacks[actionID].Contains(key);
		case CallbackType.ButtonJustReleased:
			return releasedCallbacks[actionID].Contains(key);
		// Directional callbacks have a different signature, so that type ends up here and returns
		// false; use the Vector2 overload for them instead.
		default:
			return false;
		}
	}

	public bool ContainsKey(int actionID, Action<InputActionEventData, Vector2> key)
	{
		return directionalCallbacks[actionID].Contains(key);
	}
}
