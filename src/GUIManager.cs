using UnityEngine;

/// <summary>
/// Tells which kind of control is in use, so PlayerScript can give pad and on-screen button players
/// their speed boost. The last kind used wins; the mouse clears both.
/// </summary>
public class GUIManager : MonoBehaviour {
	public static bool controllerInUse;
	public static bool buttonsInUse;

	void Update () {
		if (Input.GetMouseButton(0) == true)
		{
			controllerInUse = false;
			buttonsInUse = false;
		}

		// The same thresholds PlayerScript moves on.
		if (Mathf.Abs(Input.GetAxis("Joystick Horizontal")) > 0.75f || Mathf.Abs(Input.GetAxis("Joystick Vertical")) > 0.75f ||
		    Mathf.Abs(Input.GetAxis("HorizontalDpad")) > 0.99f || Mathf.Abs(Input.GetAxis("VerticalDpad")) > 0.99f)
		{
			controllerInUse = true;
			buttonsInUse = false;
		}

		if (PlayerScript.buttonLeft == true || PlayerScript.buttonRight == true || PlayerScript.buttonUp == true || PlayerScript.buttonDown == true)
		{
			buttonsInUse = true;
			controllerInUse = false;
		}
	}
}
