/*
 * Wraps Unity's Input behind the static Enabled flag. While the flag is false, button and key
 * queries return false, touches returns null and touchCount returns 0. mousePosition ignores the
 * flag.
 */
using UnityEngine;

public class InputX
{

	public static Touch[] touches {
		get {
			if (Enabled) {
				return Input.touches;
			}
			// Callers must handle null here, not an empty array.
			return null;
		}
	}

	public static bool GetMouseButton (int index)
	{
		if (Enabled) {
			return Input.GetMouseButton (index);
		} else
			return false;

	}

	public static bool GetMouseButtonUp (int index)
	{
		if (Enabled) {
			return Input.GetMouseButtonUp (index);
		} else
			return false;

	}

	public static bool GetMouseButtonDown (int index)
	{
		if (Enabled) {
			return Input.GetMouseButtonDown (index);
		} else
			return false;

	}

	public static bool GetKey (KeyCode keyCode)
	{
		if (Enabled) {
			return Input.GetKey (keyCode);
		} else
			return false;

	}

	public static bool GetKeyDown (KeyCode keyCode)
	{
		if (Enabled) {
			return Input.GetKeyDown (keyCode);
		} else
			return false;

	}

	public static bool GetKeyUp (KeyCode keyCode)
	{
		if (Enabled) {
			return Input.GetKeyUp (keyCode);
		} else
			return false;

	}

	public static Vector2 mousePosition {
		get {
			// This is not gated by Enabled, and the Vector3 is narrowed to a Vector2, so z is
			// dropped.
			return Input.mousePosition;
		}
	}

	public static int touchCount {
		get {
			if (Enabled) {
				return Input.touchCount;
			}
			return 0;
		}
	}

	/// <summary>
	/// Shared by every caller and true by default. Game code turns it off while score or network
	/// waits are in progress.
	/// </summary>
	public static bool Enabled = true;
}
