/*
 * Jitters this object's position and rotation around a captured origin, with an intensity that
 * drops by a fixed decay each frame until it is no longer positive. Other scripts request a shake
 * by setting the static shakeSmall or shakeBig flag. Update consumes the flag and calls the
 * matching method, which captures the current pose, loads the Inspector-tuned intensity and decay,
 * and raises a ControllerVibrate rumble flag. The static shaking flag reports to other code
 * whether a shake ran this frame.
 */
using UnityEngine;

public class CameraShakeNew: MonoBehaviour {

	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_decay;
	private float shake_intensity;
	public float shakeSmallIntensity;
	public float shakeSmallDecay;
	public float shakeBigIntensity;
	public float shakeBigDecay;
    public static bool shakeSmall = false;
    public static bool shakeBig;
    public static bool shaking;

	void Awake()
	{
		shake_intensity = 0;
		shake_decay = 0;
	}

	void Update()
	{
		if(shake_intensity > 0)
		{
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f*Time.deltaTime,
				originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f*Time.deltaTime,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f*Time.deltaTime,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f*Time.deltaTime);
			// The decay is applied per frame, not per second: an intensity of 0.5 with a decay of
			// 0.05 lasts 10 frames at any frame rate.
			shake_intensity -= shake_decay;
		    shaking = true;
		}
        else
        {
            // When idle, the object is forced to the world origin and identity rotation, not back
            // to originPosition, so its rest pose is assumed to be (0,0,0).
            transform.position = new Vector3(0f, 0f, 0f);
            transform.rotation = Quaternion.identity;
            shaking = false;
        }

        if (shakeSmall == true)
        {
            ShakeSmall();
            shakeSmall = false;
        }

        if (shakeBig == true)
        {
            ShakeBig();
            shakeBig = false;
        }
	}

	public void ShakeBig()
	{
        ControllerVibrate.vibrate = true;
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = shakeBigIntensity;
		shake_decay = shakeBigDecay;
	}

   public void ShakeSmall()
	{
        ControllerVibrate.vibrateSmall = true;
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = shakeSmallIntensity;
		shake_decay = shakeSmallDecay;
	}
}
