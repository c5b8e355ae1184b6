using UnityEngine;

/// <summary>
/// Turns the mouse into moves: a click inside one of the five zones asks PlayerScript to go there.
/// </summary>
public class InputManager : MonoBehaviour {
	/// <summary>
	/// True while mouse button 0 is held.
	/// </summary>
	public static bool mouseDown;

	void Update () {
		mouseDown = Input.GetMouseButton(0);

		if (Input.GetMouseButtonDown(0) == true)
		{
			if (ClickedZone("Zone01") == true)
			{
				PlayerScript.zone01Button = true;
			}
			if (ClickedZone("Zone02") == true)
			{
				PlayerScript.zone02Button = true;
			}
			if (ClickedZone("Zone03") == true)
			{
				PlayerScript.zone03Button = true;
			}
			if (ClickedZone("Zone04") == true)
			{
				PlayerScript.zone04Button = true;
			}
			if (ClickedZone("Zone05") == true)
			{
				PlayerScript.zone05Button = true;
			}
		}
	}

	/// <summary>
	/// True when the mouse, taken into the world at the zone's depth, lies inside the zone's
	/// sphere collider.
	/// </summary>
	bool ClickedZone (string zoneTag) {
		GameObject zone = GameObject.FindGameObjectWithTag(zoneTag);
		SphereCollider area = zone.GetComponent<SphereCollider>();
		float depth = zone.transform.position.z - Camera.main.transform.position.z;
		Vector3 clicked = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, depth));
		return Vector3.Distance(clicked, zone.transform.position + area.center) <= area.radius * zone.transform.localScale.x;
	}
}
