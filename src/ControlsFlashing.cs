using UnityEngine;

/// <summary>
/// Shows one of four control hints at a time, advancing in order 01 to 04 and back to 01 every 0.75
/// seconds.
/// </summary>
public class ControlsFlashing : MonoBehaviour {
	//Alternates between four control options so the user learns what the controls are, and what options there are.
	public GameObject control01;
	public GameObject control02;
	public GameObject control03;
	public GameObject control04;
	public float timer;

	// Use this for initialization
	void Start () {
		control01.SetActive(true);
		control02.SetActive(false);
		control03.SetActive(false);
		control04.SetActive(false);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= 0.75f) {
			// Only the first active hint found is advanced; if none is active, nothing changes and
			// the cycle stops.
			if (control01.activeSelf == true) {
				control01.SetActive(false);
				control02.SetActive(true);
				control03.SetActive(false);
				control04.SetActive(false);
			} else if (control02.activeSelf == true) {
				control01.SetActive(false);
				control02.SetActive(false);
				control03.SetActive(true);
				control04.SetActive(false);
			} else if (control03.activeSelf == true) {
				control01.SetActive(false);
				control02.SetActive(false);
				control03.SetActive(false);
				control04.SetActive(true);
			} else if (control04.activeSelf == true) {
				control01.SetActive(true);
				control02.SetActive(false);
				control03.SetActive(false);
				control04.SetActive(false);
			}
			// Reset to zero rather than subtracting 0.75, so any overshoot from a long frame is
			// dropped.
			timer = 0;
		}
	
	}
}
