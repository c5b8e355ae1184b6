using UnityEngine;

public class FlashingTracks : MonoBehaviour {
	private GameObject border;
	private Color color;

	// Use this for initialization
	void Start () {
		border = gameObject;
		// The colour is read once. Each frame only the alpha is replaced, so the border keeps its
		// tint while its brightness follows Triangles.trackBrightness.
		color = border.GetComponent<Renderer>().material.color;
		color.a = Triangles.trackBrightness;
		border.GetComponent<Renderer>().material.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		color.a = Triangles.trackBrightness;
		// Reading .material gives this renderer its own material instance, so the fade does not
		// alter other borders sharing the asset.
		border.GetComponent<Renderer>().material.color = color;
	}
}
