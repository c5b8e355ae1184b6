/*
 * Lets the player rebind four input slots, one after another, to a keyboard key, a first-joystick
 * button or a positive joystick axis, and writes each choice into SaveManager. Other code starts
 * the flow or goes back to defaults by setting the static customize or defaults flags, which
 * Update turns into calls to Customize or Defaults. Customize arms slot one. Each frame Update
 * shows a prompt for the armed slot and listens for input while waitForPress is true. Once
 * tempCustom holds a capture, the slot saves it and the next slot is armed. After slot four the
 * menu buttons come back, and Start rebuilds the slot labels from the saved bindings.
 */
using XInputDotNetPure;
using UnityEngine;
using System;

public class CustomControls : MonoBehaviour {

	/// <summary>
	/// Set true by Customize and cleared only when slot four is saved; this class never reads it.
	/// </summary>
	public static bool customizing = false;
	/// <summary>
	/// Set by other code to start rebinding; Update calls Customize and clears the flag in the same
	/// frame, so one set gives exactly one call.
	/// </summary>
	public static bool customize;
	/// <summary>
	/// Set by other code to restore defaults; Update calls Defaults and clears it in the same
	/// frame.
	/// </summary>
	public static bool defaults;
	public GameObject customizedMenu;
	public GameObject defaultMenu;
	/// <summary>
	/// Slot labels: they show "&lt;PRESS INPUT&gt;" while their slot is armed and the saved key or
	/// axis name afterwards.
	/// </summary>
	public TextMesh PressToSetButton01;
	public TextMesh PressToSetButton02;
	public TextMesh PressToSetButton03;
	public TextMesh PressToSetButton04;
	/// <summary>
	/// Highlight objects for the four slots; each is shown when its slot is armed, and Defaults
	/// hides all four.
	/// </summary>
	public GameObject button01;
	public GameObject button02;
	public GameObject button03;
	public GameObject button04;
	/// <summary>
	/// Disabled by Customize so the menu can't be used during capture, and re-enabled after slot
	/// four is saved.
	/// </summary>
	public SpriteRenderer customizeButton;
	public SpriteRenderer defaultsButton;
	public SpriteRenderer backButton;
	/// <summary>
	/// Which slot is armed. Saving a slot clears its flag and sets the next one, so the four flags
	/// form a chain from slot one to slot four.
	/// </summary>
	private bool set01;
	private bool set02;
	private bool set03;
	private bool set04;
	/// <summary>
	/// True while listening for input. Update sets it false once tempCustom holds a capture, and
	/// the armed slot saves that capture on the following frame.
	/// </summary>
	private bool waitForPress;
	/// <summary>
	/// Joystick8Button19 marks that nothing is captured yet, and Joystick8Button18 marks an axis
	/// capture whose name is in axisCustom; any other value is the captured key or button.
	/// </summary>
	private KeyCode tempCustom;

	/// <summary>
	/// Name of the captured axis, such as "JoyAxis3"; only read when tempCustom is
	/// Joystick8Button18.
	/// </summary>
	private string axisCustom;

	/// <summary>
	/// True from when an axis reads above zero until every checked axis is back at zero or below,
	/// so a held trigger is captured once and not again for the next slot.
	/// </summary>
	private bool keyDown;


    private void Start()
    {
        // Mode 0 shows only the default menu; a value other than 0 or 1 leaves both menus as the
        // scene set them.
        if (SaveManager.customControls == 0)
        {
            customizedMenu.SetActive(false);
            defaultMenu.SetActive(true);
        }

        if (SaveManager.customControls == 1)
        {
            defaultMenu.SetActive(false);
            customizedMenu.SetActive(true);

            // Each slot stores a key and an axis name. A non-empty axis name wins; otherwise the
            // key is shown by its enum name, such as "Space".
            if (String.IsNullOrEmpty(SaveManager.customButtonAxis01))
            {
                PressToSetButton01.text = Enum.GetName(typeof(KeyCode), SaveManager.customButton01);
            }
            else
                PressToSetButton01.text = SaveManager.customButtonAxis01;

            if (String.IsNullOrEmpty(SaveManager.customButtonAxis02))
            {
                PressToSetButton02.text = Enum.GetName(typeof(KeyCode), SaveManager.customButton02);
            }
            else
                PressToSetButton02.text = SaveManager.customButtonAxis02;

            if (String.IsNullOrEmpty(SaveManager.customButtonAxis03))
            {
                PressToSetButton03.text = Enum.GetName(typeof(KeyCode), SaveManager.customButton03);
            }
            else
                PressToSetButton03.text = SaveManager.customButtonAxis03;

            if (String.IsNullOrEmpty(SaveManager.customButtonAxis04))
            {
                PressToSetButton04.text = Enum.GetName(typeof(KeyCode), SaveManager.customButton04);
            }
            else
                PressToSetButton04.text = SaveManager.customButtonAxis04;
        }
    }

	void Update () {
		// The slot blocks run in order, so when slot one saves, slot two's block runs later in the
		// same frame and shows its prompt at once.
		if (set01 == true)
		{
            PressToSetButton01.text = "<PRESS INPUT>";
			// Only slot one hides the other highlights; later slots just turn theirs on, so the
			// highlights build up as slots fill.
			button01.SetActive(true);
            button02.SetActive(false);
            button03.SetActive(false);
            button04.SetActive(false);

            // A capture is saved two frames after it is made. Example: Space pressed on frame 10
            // sets tempCustom; on frame 11 this block is skipped and the check further down clears
            // waitForPress; on frame 12 this block saves it. By then Space's key-down has ended,
            // so it can't also fill slot two.
            if (waitForPress == false)
            {
                AudioManager.Instance.PlayMenuClick();

                // An axis capture stores the axis name and puts the nothing marker in the key, so
                // Start shows the axis.
                if (tempCustom == KeyCode.Joystick8Button18)
                {
                    SaveManager.customButtonAxis01 = axisCustom;
                    SaveManager.customButton01 = KeyCode.Joystick8Button19;
                    PressToSetButton01.text = SaveManager.customButtonAxis01;
                }
                else
                {
                    // A key capture nulls the axis name, so Start falls back to the key's name.
                    SaveManager.customButton01 = tempCustom;
                    SaveManager.customButtonAxis01 = null;
                    PressToSetButton01.text = SaveManager.customButton01.ToString();
                }

                // Reset to nothing before arming slot two; otherwise the check below would end the
                // wait at once and save the same key again.
                tempCustom = KeyCode.Joystick8Button19;
                set01 = false;
                set02 = true;
                waitForPress = true;
            }
		}
		if (set02 == true)
		{
            PressToSetButton02.text = "<PRESS INPUT>";
            button02.SetActive(true);

            // Same save steps as slot one, then slot three is armed.
            if (waitForPress == false)
            {
                AudioManager.Instance.PlayMenuClick();

                if (tempCustom == KeyCode.Joystick8Button18)
                {
                    SaveManager.customButtonAxis02 = axisCustom;
                    SaveManager.customButton02 = KeyCode.Joystick8Button19;
                    PressToSetButton02.text = SaveManager.customButtonAxis02;
                }
                else
                {
                    SaveManager.customButton02 = tempCustom;
                    SaveManager.customButtonAxis02 = null;
                    PressToSetButton02.text = SaveManager.customButton02.ToString();
                }

                tempCustom = KeyCode.Joystick8Button19;
                set02 = false;
                set03 = true;
                waitForPress = true;
            }
		}
		if (set03 == true)
		{
            PressToSetButton03.text = "<PRESS INPUT>";
            button03.SetActive(true);

            // Same save steps, then slot four is armed.
            if (waitForPress == false)
            {
                AudioManager.Instance.PlayMenuClick();

                if (tempCustom == KeyCode.Joystick8Button18)
                {
                    SaveManager.customButtonAxis03 = axisCustom;
                    SaveManager.customButton03 = KeyCode.Joystick8Button19;
                    PressToSetButton03.text = SaveManager.customButtonAxis03;
                }
                else
                {
                    SaveManager.customButton03 = tempCustom;
                    SaveManager.customButtonAxis03 = null;
                    PressToSetButton03.text = SaveManager.customButton03.ToString();
                }

                tempCustom = KeyCode.Joystick8Button19;
                set03 = false;
                set04 = true;
                waitForPress = true;
            }
		}
		if (set04 == true)
		{
            PressToSetButton04.text = "<PRESS INPUT>";
            button04.SetActive(true);

            // The last slot arms nothing further and leaves waitForPress false, so the capture
            // code below stays idle until Customize runs again.
            if (waitForPress == false)
            {
                AudioManager.Instance.PlayMenuClick();

                if (tempCustom == KeyCode.Joystick8Button18)
                {
                    SaveManager.customButtonAxis04 = axisCustom;
                    SaveManager.customButton04 = KeyCode.Joystick8Button19;
                    PressToSetButton04.text = SaveManager.customButtonAxis04;
                }
                else
                {
                    SaveManager.customButton04 = tempCustom;
                    SaveManager.customButtonAxis04 = null;
                    PressToSetButton04.text = SaveManager.customButton04.ToString();
                }

                tempCustom = KeyCode.Joystick8Button19;
                set04 = false;
                waitForPress = false;
                customizing = false;
				customizeButton.enabled = true;
				defaultsButton.enabled = true;
				backButton.enabled = true;
            }
		}

		// Handled after the slot blocks, so slot one's prompt first appears on the frame after
		// Customize runs.
		if (customize == true)
		{
			Customize();
			customize = false;
		}

		// Also handled after the slot blocks; Defaults changes only menus and mode, not the slot
		// flags.
		if (defaults == true)
		{
			Defaults();
			defaults = false;

		}
            //Getting proper selections
        if (tempCustom == KeyCode.Joystick8Button19)
        {
        }
        else
        {
            // Any capture ends listening; the armed slot saves it on the next frame.
            waitForPress = false;
        }

        if (tempCustom == KeyCode.Joystick8Button19)
        {
        }
        else
        {
            waitForPress = false;
        }

        if (waitForPress == true)
        {

            // Buttons are read only while nothing is captured. All twenty are checked, so if
            // several go down in the same frame, the highest-numbered one wins.
            if (tempCustom == KeyCode.Joystick8Button19)
            {
                //1st check for XboOne Controls
                for (var k = 0; k < 20; k++)
                {
                    // Only first-joystick buttons 0 to 19 are read; Enum.Parse turns the built
                    // name, such as "Joystick1Button5", into its KeyCode.
                    var joyString = "Joystick1Button" + k;

                    if (!String.IsNullOrEmpty(joyString))
                    {
                        KeyCode myKey = (KeyCode)Enum.Parse(typeof(KeyCode), joyString);

                        if (Input.GetKeyDown(myKey))
                        {
                            tempCustom = myKey;
                        }
                    }
                }

            }// END OF TEST FOR XBOXONE CONTROLLERS


            //check for Axis button (trigger controls)
            if (!keyDown)
            {
                // Reads the axes JoyAxis1 to JoyAxis20, which must exist in Unity's input
                // settings. Only a value above zero counts, so pushing an axis the negative way
                // does nothing. This runs even if a button was caught this frame, so an axis can
                // replace that capture.
                for (var k = 1; k < 21; k++)
                {
                    var joyAxis = "JoyAxis" + k;
                    if (!String.IsNullOrEmpty(joyAxis)) 
                    {
                        if (Input.GetAxis(joyAxis) > 0)
                        {
                            keyDown = true;
                            tempCustom = KeyCode.Joystick8Button18;
                            axisCustom = joyAxis;

                        }
                    }
                }
            }//END OF KEY DOWN FALSE

            else
            {
                // Stays false only when no axis reads above zero; that clears keyDown and lets an
                // axis be captured again.
                var hasGoneUp = false;

                for (var k = 1; k < 21; k++)
                {
                    var joyAxis = "JoyAxis" + k;
                    if (!String.IsNullOrEmpty(joyAxis))
                    {
                        if (Input.GetAxis(joyAxis) > 0)
                        {
                            hasGoneUp = true;

                        }
                    }
                }


                if (hasGoneUp == false)
                {
                    keyDown = false;
                }

            }//END OF KEY DOWN



            // Named keys are checked one by one while nothing is captured yet. If several go down
            // in the same frame, the last match in this list wins.
            if (tempCustom == KeyCode.Joystick8Button19) 
            {
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    tempCustom = KeyCode.Tab;
                }

                if (Input.GetKeyDown(KeyCode.CapsLock))
                {
                    tempCustom = KeyCode.CapsLock;
                }

                if (Input.GetKeyDown(KeyCode.LeftShift))
                {
                    tempCustom = KeyCode.LeftShift;
                }

                if (Input.GetKeyDown(KeyCode.LeftControl))
                {
                    tempCustom = KeyCode.LeftControl;
                }

                if (Input.GetKeyDown(KeyCode.LeftAlt))
                {
                    tempCustom = KeyCode.LeftAlt;
                }

                if (Input.GetKeyDown(KeyCode.Space))
                {
                    tempCustom = KeyCode.Space;
                }

                if (Input.GetKeyDown(KeyCode.RightAlt))
                {
                    tempCustom = KeyCode.RightAlt;
                }

                if (Input.GetKeyDown(KeyCode.RightControl))
                {
                    tempCustom = KeyCode.RightControl;
                }

                if (Input.GetKeyDown(KeyCode.RightShift))
                {
                    tempCustom = KeyCode.RightShift;
                }

                if (Input.GetKeyDown(KeyCode.Return))
                {
                    tempCustom = KeyCode.Return;
                }

                if (Input.GetKeyDown(KeyCode.Backspace))
                {
                    tempCustom = KeyCode.Backspace;
                }

                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    tempCustom = KeyCode.LeftArrow;
                }

                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    tempCustom = KeyCode.RightArrow;
                }

                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    tempCustom = KeyCode.UpArrow;
                }

                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    tempCustom = KeyCode.DownArrow;
                }

                if (Input.GetKeyDown(KeyCode.Backslash))
                {
                    tempCustom = KeyCode.Backslash;
                }

                if (Input.GetKeyDown(KeyCode.LeftBracket))
                {
                    tempCustom = KeyCode.LeftBracket;
                }

                if (Input.GetKeyDown(KeyCode.RightBracket))
                {
                    tempCustom = KeyCode.RightBracket;
                }

                if (Input.GetKeyDown(KeyCode.DoubleQuote))
                {
                    tempCustom = KeyCode.DoubleQuote;
                }

                if (Input.GetKeyDown(KeyCode.Semicolon))
                {
                    tempCustom = KeyCode.Semicolon;
                }

                if (Input.GetKeyDown(KeyCode.Slash))
                {
                    tempCustom = KeyCode.Slash;
                }

                if (Input.GetKeyDown(KeyCode.Period))
                {
                    tempCustom = KeyCode.Period;
                }

                if (Input.GetKeyDown(KeyCode.Comma))
                {
                    tempCustom = KeyCode.Comma;
                }

                if (Input.GetKeyDown(KeyCode.Equals))
                {
                    tempCustom = KeyCode.Equals;
                }

                if (Input.GetKeyDown(KeyCode.Minus))
                {
                    tempCustom = KeyCode.Minus;
                }

                if (Input.GetKeyDown(KeyCode.Quote))
                {
                    tempCustom = KeyCode.Quote;
                }

                if (Input.GetKeyDown(KeyCode.BackQuote))
                {
                    tempCustom = KeyCode.BackQuote;
                }

                if (Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    tempCustom = KeyCode.KeypadEnter;
                }

                if (Input.GetKeyDown(KeyCode.KeypadDivide))
                {
                    tempCustom = KeyCode.KeypadDivide;
                }

                if (Input.GetKeyDown(KeyCode.KeypadEquals))
                {
                    tempCustom = KeyCode.KeypadEquals;
                }

                if (Input.GetKeyDown(KeyCode.KeypadMinus))
                {
                    tempCustom = KeyCode.KeypadMinus;
                }

                if (Input.GetKeyDown(KeyCode.KeypadMultiply))
                {
                    tempCustom = KeyCode.KeypadMultiply;
                }

                if (Input.GetKeyDown(KeyCode.KeypadPeriod))
                {
                    tempCustom = KeyCode.KeypadPeriod;
                }

                if (Input.GetKeyDown(KeyCode.KeypadPlus))
                {
                    tempCustom = KeyCode.KeypadPlus;
                }

                if (Input.GetKeyDown(KeyCode.Keypad0))
                {
                    tempCustom = KeyCode.Keypad0;
                }

                if (Input.GetKeyDown(KeyCode.Keypad1))
                {
                    tempCustom = KeyCode.Keypad1;
                }

                if (Input.GetKeyDown(KeyCode.Keypad2))
                {
                    tempCustom = KeyCode.Keypad2;
                }

                if (Input.GetKeyDown(KeyCode.Keypad3))
                {
                    tempCustom = KeyCode.Keypad3;
                }

                if (Input.GetKeyDown(KeyCode.Keypad4))
                {
                    tempCustom = KeyCode.Keypad4;
                }

                if (Input.GetKeyDown(KeyCode.Keypad5))
                {
                    tempCustom = KeyCode.Keypad5;
                }

                if (Input.GetKeyDown(KeyCode.Keypad6))
                {
                    tempCustom = KeyCode.Keypad6;
                }

                if (Input.GetKeyDown(KeyCode.Keypad7))
                {
                    tempCustom = KeyCode.Keypad7;
                }

                if (Input.GetKeyDown(KeyCode.Keypad8))
                {
                    tempCustom = KeyCode.Keypad8;
                }

                if (Input.GetKeyDown(KeyCode.Keypad9))
                {
                    tempCustom = KeyCode.Keypad9;
                }

                if (Input.GetKeyDown(KeyCode.Alpha8))
                {
                    tempCustom = KeyCode.Alpha8;
                }

                if (Input.GetKeyDown(KeyCode.Alpha9))
                {
                    tempCustom = KeyCode.Alpha9;
                }

                if (Input.GetKeyDown(KeyCode.Alpha0))
                {
                    tempCustom = KeyCode.Alpha0;
                }

                if (Input.GetKeyDown(KeyCode.LeftCommand))
                {
                    tempCustom = KeyCode.LeftCommand;
                }

                if (Input.GetKeyDown(KeyCode.LeftApple))
                {
                    tempCustom = KeyCode.LeftApple;
                }

                if (Input.GetKeyDown(KeyCode.RightCommand))
                {
                    tempCustom = KeyCode.RightCommand;
                }
                if (Input.GetKeyDown(KeyCode.RightApple))
                {
                    tempCustom = KeyCode.RightApple;
                } 

            }//END OF REGULAR KEYS


            // This is the fallback for keys that type a character. The text is upper-cased so it
            // matches a KeyCode name, for example "a" becomes "A", which gives KeyCode.A, and a
            // digit gets the "Alpha" prefix, so "1" gives KeyCode.Alpha1. Text that names no
            // KeyCode throws, and the exception is swallowed, so tempCustom stays at "nothing" and
            // the wait goes on.
            if (tempCustom == KeyCode.Joystick8Button19 && Input.anyKeyDown)
            {
                // inputString is empty for keys that type no character, so those keys are not
                // caught here.
                if (!String.IsNullOrEmpty(Input.inputString))
                {
                    try
                    {
                        tempCustom = (KeyCode)Enum.Parse(typeof(KeyCode), (Char.IsDigit(Input.inputString[0]) ? "Alpha" : "") + Input.inputString.ToUpper());
                    }
                    catch
                    {
                    }
                }

            }

        }//end of wait for press
	}
	/// <summary>
	/// Arms slot one and starts listening. Each binding is written to SaveManager as soon as it is
	/// captured, not all together at the end.
	/// </summary>
	void Customize ()
	{
        tempCustom = KeyCode.Joystick8Button19;
		defaultMenu.SetActive(false);
		customizedMenu.SetActive(true);
		customizeButton.enabled = false;
		defaultsButton.enabled = false;
		backButton.enabled = false;
		// The saved mode switches to custom before any slot is captured, so slots not yet captured
		// keep their previous values.
		SaveManager.customControls = 1;
		customizing = true;
		set01 = true;
		waitForPress = true;
	}

	/// <summary>
	/// Switches to the default menu and mode 0. The stored custom keys and axis names are left as
	/// they are, and Start ignores them while the mode is 0.
	/// </summary>
	void Defaults ()
	{

		button01.SetActive(false);
		button02.SetActive(false);
		button03.SetActive(false);
		button04.SetActive(false);

		customizedMenu.SetActive(false);
		defaultMenu.SetActive(true);
		SaveManager.customControls = 0;
	}
}
