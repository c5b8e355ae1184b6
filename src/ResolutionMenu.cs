/*
 * Drives a menu for screen resolution, windowed mode and vsync through static flags. Other code
 * raises a flag, directly or through RefreshGFX and WindowedToggle, and Update handles it once and
 * then clears it. The refresh branch loads Screen.resolutions, restores the saved index and
 * reapplies the windowed and vsync settings from SaveManager. The arrows browse that list, and
 * Apply sets the chosen size. Because refresh is checked first in Update, the toggles that raise
 * refreshAll take effect on the next frame.
 */
using UnityEngine;

public class ResolutionMenu : MonoBehaviour
{
    public SpriteRenderer windowedButton;

    public SpriteRenderer vsyncButton;

    public SpriteRenderer applyButton;

    /// <summary>
    /// Single-frame commands: Update reads each one and resets it to false.
    /// </summary>
    public static bool ResArrowLeftButton = false;

    public static bool ResArrowRightButton = false;

    public static bool ApplyButton = false;

    public static bool refreshAll = false;

    public static bool windowedToggle = false;

    public static bool verticalSyncToggle = false;

    public TextMesh resolutionText;

    public TextMesh resolutionTextShadow;

    /// <summary>
    /// Index into resolutions for the browsed size; it only has meaning after a refresh has filled
    /// the array.
    /// </summary>
    private int currentRes = 0;

    private Resolution res;

	public Resolution[] resolutions;

    public static bool setBackRes =false;

    void Awake()
    {

    }

    void Start()
    {


    }

    void Update() {

        if (refreshAll == true)
        {

            resolutions = Screen.resolutions;

            // -1 means no saved choice, so the last entry in Screen.resolutions is used as the
            // default; so is it when the saved index is past the end of the array, as when the
            // monitor now reports fewer resolutions.
            if (SaveManager.resolutionCustom == -1 || SaveManager.resolutionCustom >= resolutions.Length)
            {

                currentRes = resolutions.Length - 1;

                SaveManager.resolutionCustom = currentRes;

            }

            else
            {

                currentRes = SaveManager.resolutionCustom;

            }

            if (SaveManager.windowedMode == 0)
            {

                // windowedMode 0 is fullscreen and 1 is windowed; the current size is reapplied
                // only to switch the mode.
                Screen.SetResolution(Screen.width, Screen.height, true);

                windowedButton.enabled = true;

            }

            else if (SaveManager.windowedMode == 1)
            {

                Screen.SetResolution(Screen.width, Screen.height, false);

                windowedButton.enabled = false;

            }

            if (SaveManager.verticalSync == 0)
            {

                // verticalSync 0 turns vsync off and 1 waits for one vertical blank per frame;
                // other values leave the setting and the button as they are.
                QualitySettings.vSyncCount = 0;

                vsyncButton.enabled = false;

            }

            else if (SaveManager.verticalSync == 1)
            {

                QualitySettings.vSyncCount = 1;

                vsyncButton.enabled = true;

            }

            // The label shows the actual screen size, which can differ from the browsed entry.
            resolutionText.text = Screen.width + "x" + Screen.height;

            resolutionTextShadow.text = Screen.width + "x" + Screen.height;

            if (Screen.width == resolutions[currentRes].width && Screen.height == resolutions[currentRes].height)
            {

                applyButton.enabled = true;

            }

            else
            {

                applyButton.enabled = true;

            }

            refreshAll = false;

        }

        if (ApplyButton == true)
        {

            if (SaveManager.windowedMode == 0)
            {

                // Applies the browsed entry with the current windowed mode, then saves its index.
                Screen.SetResolution(resolutions[currentRes].width, resolutions[currentRes].height, true);

            }

            else if(SaveManager.windowedMode == 1)
            {

                Screen.SetResolution(resolutions[currentRes].width, resolutions[currentRes].height, false);

            }

            SaveManager.resolutionCustom = currentRes;

            ApplyButton = false;

        }

        if (ResArrowLeftButton == true)
        {

            currentRes -= 1;

            // Browsing wraps: with 5 entries, left from 0 goes to 4, and right from 4 goes back to
            // 0.
            if(currentRes < 0)
            {

                currentRes = resolutions.Length - 1;

            }

            resolutionText.text = resolutions[currentRes].width+ "x" + resolutions[currentRes].height;

            resolutionTextShadow.text = resolutions[currentRes].width + "x" + resolutions[currentRes].height;

            ResArrowLeftButton = false;

        }

        if(ResArrowRightButton == true)
        {

            currentRes += 1;

            if (currentRes > resolutions.Length - 1)
            {

                currentRes = 0;

            }

            resolutionText.text = resolutions[currentRes].width + "x" + resolutions[currentRes].height;

            resolutionTextShadow.text = resolutions[currentRes].width + "x" + resolutions[currentRes].height;

            ResArrowRightButton = false;

        }

        if (windowedToggle == true)
        {

            // Swaps 0 and 1, leaves any other value unchanged, and lets the refresh apply the new
            // mode.
            if (SaveManager.windowedMode == 0)
            {

                SaveManager.windowedMode = 1;

            }

            else if(SaveManager.windowedMode == 1)
            {

                SaveManager.windowedMode = 0;

            }

            refreshAll = true;

            windowedToggle = false;

        }

        if (verticalSyncToggle == true)
        {

            if (SaveManager.verticalSync == 1)
            {

                SaveManager.verticalSync = 0;

            }

            else if (SaveManager.verticalSync == 0)
            {

                SaveManager.verticalSync = 1;

            }

            refreshAll = true;

            verticalSyncToggle = false;

        }

        // Resets the label to the real screen size, hiding a browsed but unapplied choice;
        // currentRes keeps the browsed index.
        if(setBackRes == true)
        {

            resolutionText.text = Screen.width + "x" + Screen.height;

            resolutionTextShadow.text = Screen.width + "x" + Screen.height;

            setBackRes = false;

        }

    }

    public static void RefreshGFX()
    {

        refreshAll = true;

    }

    public static void WindowedToggle()
    {

        windowedToggle = true;

    }

}
