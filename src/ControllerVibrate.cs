/*
 * Drives player one's gamepad rumble through XInputDotNetPure in response to static flags that
 * other scripts raise. A raised vibrate or vibrateSmall flag starts full- or quarter-strength
 * motors, and a shared timer counts up. Once the timer reaches vibrateLength, the motors stop and
 * the flag clears. Rumble runs only while SaveManager.vibrate is 1. At 0, the motors are held off
 * and all flags are reset each frame.
 */
using UnityEngine;
using XInputDotNetPure;

public class ControllerVibrate : MonoBehaviour {

    public static bool vibrate = false;
    public static bool vibrateSmall;
    /// <summary>
    /// Marks that the motors are already started for the current request, so SetVibration is sent
    /// once rather than every frame.
    /// </summary>
    bool vibrating;
    float vibrateTimer;
    float vibrateLength = 0.3f;

    void Start () 
	{
        vibrate = false;
        vibrateSmall = false;
        vibrating = false;
        vibrateTimer = 0f;
        // Overrides the field's 0.3 default, so every rumble lasts 0.5 s.
        vibrateLength = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (SaveManager.vibrate == 1)
        {
            if (vibrate == true)
            {
                vibrateTimer += Time.deltaTime;
                if (vibrateTimer >= vibrateLength)
                {
                    GamePad.SetVibration(PlayerIndex.One, 0f, 0);
                    vibrate = false; vibrating = false; vibrateTimer = 0f;
                }
            }
            if (vibrate == true && vibrating == false)
            {
                GamePad.SetVibration(PlayerIndex.One, 1, 1);
                vibrating = true;
            }

            // vibrate and vibrateSmall share vibrating and vibrateTimer. While both are raised,
            // the timer advances twice per frame and the full-strength setting, applied first,
            // stays in force.
            if (vibrateSmall == true)
            {
                vibrateTimer += Time.deltaTime;
                if (vibrateTimer >= vibrateLength)
                {
                    GamePad.SetVibration(PlayerIndex.One, 0f, 0);
                    vibrateSmall = false; vibrating = false; vibrateTimer = 0f;
                }
            }
            if (vibrateSmall == true && vibrating == false)
            {
                GamePad.SetVibration(PlayerIndex.One, 0.25f, 0.25f);
                vibrating = true;
            }

        }
        else
        {
            vibrate = false; vibrateSmall = false; vibrating = false; 
        }

        if (SaveManager.vibrate == 0)
        {
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            vibrate = false; vibrateSmall = false; vibrating = false; vibrateTimer = 0f;
        }       
	}
}
