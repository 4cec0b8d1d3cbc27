/*
 * Singleton component with no members of its own beyond its base class.
 */
using Rewired;
using Rewired.ComponentControls;
using UnityEngine;

public class InputManager : Singleton<InputManager>
{
}
