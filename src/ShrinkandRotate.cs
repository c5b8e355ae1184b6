using UnityEngine;

/// <summary>
/// Shrinks every axis by shrinkSpeed each frame while x is positive, and spins around z.
/// </summary>
public class ShrinkandRotate : MonoBehaviour {

    public float zSpeed;

    public float shrinkSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(transform.localScale.x > 0)
        {

            // Shrinking is per frame, not scaled by time, so its speed depends on the frame rate.
            // The last step can overshoot below zero.
            transform.localScale = new Vector3(transform.localScale.x - shrinkSpeed, transform.localScale.y - shrinkSpeed, transform.localScale.z - shrinkSpeed);

        }

        // Time-scaled, so zSpeed is degrees per frame at 60 frames per second.
        gameObject.transform.Rotate(0, 0, zSpeed * Time.deltaTime * 60);

    }

}
