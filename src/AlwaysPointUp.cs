/*
 * Resets this object's world rotation to identity after other updates each frame, but only while
 * Gameplay.gameOn is true.
 */
using UnityEngine;


public class AlwaysPointUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void LateUpdate () {
        if (Gameplay.gameOn == true)
        {
            if (transform.rotation != Quaternion.identity)
            {
                transform.rotation = Quaternion.identity;
            }   
        }
    }
}
