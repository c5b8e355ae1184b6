using UnityEngine;

/// <summary>
/// Spins the object about its own axes; each speed is degrees per frame at 60 frames per second.
/// </summary>
public class RotateXYZ : MonoBehaviour {
	public float xSpeed;
	public float ySpeed;
	public float zSpeed;

	void Update () {
		transform.Rotate(xSpeed * Time.deltaTime * 60, ySpeed * Time.deltaTime * 60, zSpeed * Time.deltaTime * 60);
	}
}
