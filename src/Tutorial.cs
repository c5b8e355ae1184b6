/*
 * Shows a four-page tutorial with one video per page. The current page's object sits at the origin
 * with its video playing, while the others are parked at y = 100 and paused. Other scripts drive
 * it through static flags. next starts a page swap that spawns a particle, waits until more than
 * 0.45 s have accumulated, then advances tutNumber and repositions the pages. reset parks all
 * pages, returns to page 1 and deactivates this object. Reaching page 4 swaps the Next button for
 * the Start button and sets SaveManager.gamesPlayed to 1.
 */
using UnityEngine;
using UnityEngine.Video;

public class Tutorial : MonoBehaviour
{
    public GameObject tut01;
    public GameObject tut02;
    public GameObject tut03;
    public GameObject tut04;
    public GameObject tutorialSwapParticle;

    public VideoPlayer tut01v;
    public VideoPlayer tut02v;
    public VideoPlayer tut03v;
    public VideoPlayer tut04v;

    public GameObject nextButton;
    public GameObject startButton;

    /// <summary>
    /// Current page, 1 to 4. It is static, so it keeps its value while this object is inactive.
    /// Here it only rises, stops at 4, and returns to 1 on a reset.
    /// </summary>
    public static int tutNumber = 1;
    /// <summary>
    /// Limits the swap particle to one per Next press. It is cleared when the swap completes.
    /// </summary>
    bool tutPart = false;

    /// <summary>
    /// Set from outside, for example by the Next button. It is cleared here after the 0.45 second
    /// swap delay, or by a reset.
    /// </summary>
    public static bool next = false;
    public static bool reset;

    /// <summary>
    /// Seconds accumulated since the current Next press was first seen.
    /// </summary>
    float tutTimer;

    // Use this for initialization

    void Start()
    {
        nextButton.SetActive(true);
        startButton.SetActive(false);

        tut01.SetActive(true);
        tut02.SetActive(true);
        tut03.SetActive(true);
        tut04.SetActive(true);

        tut01.transform.position = new Vector3(0f, 0f, 0f);
        tut01v.Play();

        tut02.transform.position = new Vector3(0f, 100f, 0f);
        tut02v.Pause();

        tut03.transform.position = new Vector3(0f, 100f, 0f);
        tut03v.Pause();

        tut04.transform.position = new Vector3(0f, 100f, 0f);
        tut04v.Pause();
    }

    // Update is called once per frame
    void Update()
    {
        if (reset == true)
        {
            tut01.transform.position = new Vector3(0f, 100f, 0f);
            tut01v.Pause();

            tut02.transform.position = new Vector3(0f, 100f, 0f);
            tut02v.Pause();

            tut03.transform.position = new Vector3(0f, 100f, 0f);
            tut03v.Pause();

            tut04.transform.position = new Vector3(0f, 100f, 0f);
            tut04v.Pause();

            tutNumber = 1;
            nextButton.SetActive(true);
            startButton.SetActive(false);
            reset = false;
            // A Next press still within its delay is dropped, so the tutorial starts on page 1.
            next = false;
            tutTimer = 0f;
            tutPart = false;

            // Update still finishes this frame after the deactivation, so the page-1 block below
            // runs once more.
            gameObject.SetActive(false);
        }


        // Page 1 is reasserted every frame while it is current, including while a swap delay is
        // pending.
        if (tutNumber == 1)
        {
            tut01.transform.position = new Vector3(0f, 0f, 0f);
            tut01v.Play();

            tut02.transform.position = new Vector3(0f, 100f, 0f);
            tut02v.Pause();

            tut03.transform.position = new Vector3(0f, 100f, 0f);
            tut03v.Pause();

            tut04.transform.position = new Vector3(0f, 100f, 0f);
            tut04v.Pause();
        }

        if (next == true)
        {
            if (tutPart == false)
            {
                Instantiate(tutorialSwapParticle, new Vector3(0f, 0f, 0f), Quaternion.identity);
                tutPart = true;
            }


            tutTimer += Time.deltaTime;
            // The swap happens on the first frame whose accumulated time is strictly greater than
            // 0.45 s.
            if (tutTimer > 0.45f)
            {   
                // Capped at 4. A Next press on the last page still plays the particle and delay,
                // but it leaves page 4 showing and sets gamesPlayed again.
                if(tutNumber < 4)
                {
                    tutNumber++;
                }
                if(tutNumber == 4)
                {
                    nextButton.SetActive(false);
                    startButton.SetActive(true);
                    SaveManager.gamesPlayed = 1;
                }

                if (tutNumber == 1)
                {
                    tut01.transform.position = new Vector3(0f, 0f, 0f);
                    tut01v.Play();

                    tut02.transform.position = new Vector3(0f, 100f, 0f);
                    tut02v.Pause();

                    tut03.transform.position = new Vector3(0f, 100f, 0f);
                    tut03v.Pause();

                    tut04.transform.position = new Vector3(0f, 100f, 0f);
                    tut04v.Pause();
                }
                else if (tutNumber == 2)
                {
                    tut01.transform.position = new Vector3(0f, 100f, 0f);
                    tut01v.Pause();

                    tut02.transform.position = new Vector3(0f, 0f, 0f);
                    tut02v.Play();

                    tut03.transform.position = new Vector3(0f, 100f, 0f);
                    tut03v.Pause();

                    tut04.transform.position = new Vector3(0f, 100f, 0f);
                    tut04v.Pause();
                }
                else if (tutNumber == 3)
                {
                    tut01.transform.position = new Vector3(0f, 100f, 0f);
                    tut01v.Pause();

                    tut02.transform.position = new Vector3(0f, 100f, 0f);
                    tut02v.Pause();

                    tut03.transform.position = new Vector3(0f, 0f, 0f);
                    tut03v.Play();

                    tut04.transform.position = new Vector3(0f, 100f, 0f);
                    tut04v.Pause();
                }
                else if (tutNumber == 4)
                {
                    tut01.transform.position = new Vector3(0f, 100f, 0f);
                    tut01v.Pause();

                    tut02.transform.position = new Vector3(0f, 100f, 0f);
                    tut02v.Pause();

                    tut03.transform.position = new Vector3(0f, 100f, 0f);
                    tut03v.Pause();

                    tut04.transform.position = new Vector3(0f, 0f, 0f);
                    tut04v.Play();
                }



                tutTimer = 0f;
                tutPart = false;
                next = false;
            }
        }
    }
}
