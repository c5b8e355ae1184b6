/*
 * Runs four triangles bordered by eight tracks. Other scripts set the static crossing flags, and
 * Update turns on the matching lit track objects. When the three flags that border one triangle
 * are all set, Update puts that triangle at full scale and consumes the flags. Each triangle then
 * shrinks over time. If all four are above zero at once, they snap to full scale, turn white, and
 * shrink in fixed per-frame steps until a payout of 5 times the multiplier, effects, and a full
 * reset. The static Gone flags clear a single triangle, and resetTriangles clears the whole board.
 * Removals and resets run before lighting and fill checks, so flags cleared there cannot light or
 * fill anything in the same frame.
 */
using UnityEngine;

public class Triangles : MonoBehaviour {

    public GameObject botLeft;
    public GameObject botRight;
    public GameObject topLeft;
    public GameObject topRight;
    public GameObject triangleFill;
    public GameObject diamondFill;
    public GameObject fillTriangleParticle;

    /// <summary>
    /// The triangle renderers. Their color is set back to the default on reset and turned white on
    /// completion.
    /// </summary>
    public SpriteRenderer botLeftC;
    public SpriteRenderer botRightC;
    public SpriteRenderer topLeftC;
    public SpriteRenderer topRightC;

    /// <summary>
    /// Scale lost per second outside completion: a full triangle at scale 1 empties in about 13.3 s
    /// (1 / 0.075).
    /// </summary>
    float shrinkSpeed = 0.075f;
    /// <summary>
    /// Subtracted per frame during the completion shrink, with no deltaTime factor: scale 1 reaches
    /// zero after about 40 frames.
    /// </summary>
    float shrinkSpeedSuccess = 0.025f;

    public GameObject track01Lit;
    public GameObject track02Lit;
    public GameObject track03Lit;
    public GameObject track04Lit;
    public GameObject track05Lit;
    public GameObject track06Lit;
    public GameObject track07Lit;
    public GameObject track08Lit;
    /// <summary>
    /// Bounds and rate of the brightness pulse. The direction only turns once a bound is passed, so
    /// the value can overshoot by up to one frame's step.
    /// </summary>
    public float trackBrightnessMax;
    public float trackBrightnessMin;
    public float trackBrightnessSpeed;
    /// <summary>
    /// Static, so the track borders (FlashingTracks) can read it; Update pulses it between
    /// trackBrightnessMin and trackBrightnessMax.
    /// </summary>
    public static float trackBrightness = 0.6f;
    /// <summary>
    /// Pulse direction. After a reset, exactly one of the two is true.
    /// </summary>
    bool trackBrightnessUp;
    bool trackBrightnessDown = true;

    /// <summary>
    /// Records whether each triangle was filled by its own three tracks. When that triangle later
    /// shrinks to zero, the surrounding tracks are cleared once.
    /// </summary>
    bool topLeftFilled;
    bool botLeftFilled;
    bool topRightFilled;
    bool botRightFilled;

    /// <summary>
    /// Removal requests, one per triangle. Each clears its triangle, its border flags and its lit
    /// tracks, and is consumed in the same Update.
    /// </summary>
    public static bool track05Gone;
    public static bool track06Gone;
    public static bool track07Gone;
    public static bool track08Gone;
    /// <summary>
    /// The fill checks tie these flags to triangles. 01_02, 02_02 and 06 fill the top right. 02_03,
    /// 03_03 and 07 fill the bottom right. 03_04, 04_04 and 08 fill the bottom left. 01_01, 04_01
    /// and 05 fill the top left. So tracks 01 to 04 each border two triangles through two flags.
    /// </summary>
    public static bool track01_01Crossed;
    public static bool track01_02Crossed;
    public static bool track02_02Crossed;
    public static bool track02_03Crossed;
    public static bool track03_03Crossed;
    public static bool track03_04Crossed;
    public static bool track04_04Crossed;
    public static bool track04_01Crossed;
    public static bool track05Crossed;
    public static bool track06Crossed;
    public static bool track07Crossed;
    public static bool track08Crossed;
    /// <summary>
    /// Full-board reset request. Start raises it so the first Update puts the board in its initial
    /// state.
    /// </summary>
    public static bool resetTriangles;

    /// <summary>
    /// True from the moment all four triangles are up until the payout. It pauses the timed shrink
    /// and blocks the completion check from firing again.
    /// </summary>
    bool successFill;

    /// <summary>
    /// Spawned on completion. It needs a PointsText component, because pointsValue is set right
    /// after Instantiate.
    /// </summary>
    public GameObject pointsText;

    // Use this for initialization
    void Start () {
        resetTriangles = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (trackBrightnessUp == true)
        {
            trackBrightness += Time.deltaTime*trackBrightnessSpeed;

            if (trackBrightness >= trackBrightnessMax)
            {
                trackBrightnessUp = false;
                trackBrightnessDown = true;
            }
        }
        // This is not an else-if. When the upward step passes the maximum, this block runs in the
        // same frame and steps straight back down.
        if (trackBrightnessDown == true)
        {
            trackBrightness -= Time.deltaTime * trackBrightnessSpeed;

            if (trackBrightness <= trackBrightnessMin)
            {
                trackBrightnessUp = true;
                trackBrightnessDown = false;
            }
        }

        if (resetTriangles == true)
        {
            // Zero scale is what the shrink and completion checks read as empty.
            botLeft.transform.localScale = new Vector3(0f, 0f, 0f);
            botRight.transform.localScale = new Vector3(0f, 0f, 0f);
            topLeft.transform.localScale = new Vector3(0f, 0f, 0f);
            topRight.transform.localScale = new Vector3(0f, 0f, 0f);

            // The default triangle color. Completion turns it white, and only this reset restores
            // it.
            botLeftC.color = new Color32(46, 112, 124, 110);
            botRightC.color = new Color32(46, 112, 124, 110);
            topLeftC.color = new Color32(46, 112, 124, 110);
            topRightC.color = new Color32(46, 112, 124, 110);

            track01_01Crossed = false;
            track01_02Crossed = false;
            track02_02Crossed = false;
            track02_03Crossed = false;
            track03_03Crossed = false;
            track03_04Crossed = false;
            track04_04Crossed = false;
            track04_01Crossed = false;
            track05Crossed = false;
            track06Crossed = false;
            track07Crossed = false;
            track08Crossed = false;

            track01Lit.SetActive(false);
            track02Lit.SetActive(false);
            track03Lit.SetActive(false);
            track04Lit.SetActive(false);
            track05Lit.SetActive(false);
            track06Lit.SetActive(false);
            track07Lit.SetActive(false);
            track08Lit.SetActive(false);

            // The pulse restarts at 0.6, heading down.
            trackBrightness = 0.6f;
            trackBrightnessUp = false;
            trackBrightnessDown = true;

            topLeftFilled = false;
            botLeftFilled = false;
            topRightFilled = false;
            botRightFilled = false;

            successFill = false;

            resetTriangles = false;
        }

        //tracks going away
        if (track05Gone == true)
        {
            // Removing track05 empties only the top-left triangle. It also clears 01_02 and 04_04,
            // the other triangles' sides of the shared tracks 01 and 04, because those lit objects
            // are turned off too.
            topLeft.transform.localScale = new Vector3(0f, 0f, 0f);
            track01_01Crossed = false;
            track01_02Crossed = false;
            track04_01Crossed = false;
            track04_04Crossed = false;
            track05Crossed = false;

            track01Lit.SetActive(false);
            track05Lit.SetActive(false);
            track04Lit.SetActive(false);

            // Dropped so the shrink branch below does not clear these tracks a second time.
            topLeftFilled = false;

            track05Gone = false;
        }

        if (track06Gone == true)
        {
            topRight.transform.localScale = new Vector3(0f, 0f, 0f);
            track01_01Crossed = false;
            track01_02Crossed = false;
            track02_02Crossed = false;
            track02_03Crossed = false;
            track06Crossed = false;

            track01Lit.SetActive(false);
            track06Lit.SetActive(false);
            track02Lit.SetActive(false);

            topRightFilled = false;

            track06Gone = false;
        }
        if (track07Gone == true)
        {
            botRight.transform.localScale = new Vector3(0f, 0f, 0f);
            track02_03Crossed = false;
            track03_03Crossed = false;
            track02_02Crossed = false;
            track03_04Crossed = false;
            track07Crossed = false;

            track02Lit.SetActive(false);
            track07Lit.SetActive(false);
            track03Lit.SetActive(false);

            botRightFilled = false;

            track07Gone = false;
        }
        if (track08Gone == true)
        {
            botLeft.transform.localScale = new Vector3(0f, 0f, 0f);
            track03_03Crossed = false;
            track04_04Crossed = false;
            track03_04Crossed = false;
            track04_01Crossed = false;
            track08Crossed = false;

            track03Lit.SetActive(false);
            track08Lit.SetActive(false);
            track04Lit.SetActive(false);

            botLeftFilled = false;

            track08Gone = false;
        }

        //turn lit lines on
        if (track01_01Crossed == true)
        {
            // Lighting only turns objects on here. A lit track goes dark only through a removal, a
            // reset, or a filled triangle emptying. Each shared track lights when either of its
            // two flags is set.
            track01Lit.SetActive(true);
        }
        if (track01_02Crossed == true)
        {
            track01Lit.SetActive(true);
        }
        if (track02_02Crossed == true)
        {
            track02Lit.SetActive(true);
        }
        if (track02_03Crossed == true)
        {
            track02Lit.SetActive(true);
        }
        if (track03_03Crossed == true)
        {
            track03Lit.SetActive(true);
        }
        if (track03_04Crossed == true)
        {
            track03Lit.SetActive(true);
        }
        if (track04_04Crossed == true)
        {
            track04Lit.SetActive(true);
        }
        if (track04_01Crossed == true)
        {
            track04Lit.SetActive(true);
        }

        if (track05Crossed == true)
        {
            track05Lit.SetActive(true);
        }
        if (track06Crossed == true)
        {
            track06Lit.SetActive(true);
        }
        if (track07Crossed == true)
        {
            track07Lit.SetActive(true);
        }
        if (track08Crossed == true)
        {
            track08Lit.SetActive(true);
        }

        // Filling fills



        
        ////TOP RIGHT
        
         if(track01_02Crossed == true && track02_02Crossed == true && track06Crossed == true)
         {
            // Setting the scale to 1 restarts the shrink from full even if the triangle was partly
            // shrunk. The three flags are consumed so the same crossings cannot fill it again next
            // frame, while the lit tracks stay on. Every fill counts toward
            // Gameplay.roundTrianglesFilled.
            topRightFilled = true;
            topRight.transform.localScale = new Vector3(1f, 1f, 1f);
            track01_02Crossed = false;
            track02_02Crossed = false;
            track06Crossed = false;
            Gameplay.roundTrianglesFilled++;
            AudioManager.Instance.PlayWhoosh();
            // Every corner spawns the same particle prefab, rotated per corner: (0,180,0) here,
            // (180,180,0) bottom right, (180,0,0) bottom left, and identity top left.
            Instantiate(fillTriangleParticle, gameObject.transform.position, Quaternion.Euler(0, 180, 0));
         }

        ////BOTTOM RIGHT

        if (track02_03Crossed == true && track03_03Crossed == true && track07Crossed == true)
        {
            botRightFilled = true;
            botRight.transform.localScale = new Vector3(1f, 1f, 1f);
            track02_03Crossed = false;
            track03_03Crossed = false;
            track07Crossed = false;
            Gameplay.roundTrianglesFilled++;
            AudioManager.Instance.PlayWhoosh();
            Instantiate(fillTriangleParticle, gameObject.transform.position, Quaternion.Euler(180, 180, 0));
        }

        ////BOTTOM LEFT

        if (track03_04Crossed == true && track04_04Crossed == true && track08Crossed == true)
        {
            botLeftFilled = true;
            botLeft.transform.localScale = new Vector3(1f, 1f, 1f);
            track03_04Crossed = false;
            track04_04Crossed = false;
            track08Crossed = false;
            Gameplay.roundTrianglesFilled++;
            AudioManager.Instance.PlayWhoosh();
            Instantiate(fillTriangleParticle, gameObject.transform.position, Quaternion.Euler(180, 0, 0));
        }

        ////TOP LEFT

        if (track01_01Crossed == true && track04_01Crossed == true && track05Crossed == true)
        {
            topLeftFilled = true;
            topLeft.transform.localScale = new Vector3(1f, 1f, 1f);
            track01_01Crossed = false;
            track04_01Crossed = false;
            track05Crossed = false;
            Gameplay.roundTrianglesFilled++;
            AudioManager.Instance.PlayWhoosh();
            Instantiate(fillTriangleParticle, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
        }

        // Outside completion, each triangle loses shrinkSpeed per second. Because the test is x >
        // 0, the last step can go negative, and it is clamped to zero on the following frame.
        if (successFill == false)
        {
            //TOP LEFT

            if (topLeft.transform.localScale.x > 0f)
            {

                topLeft.transform.localScale = new Vector3(topLeft.transform.localScale.x - (shrinkSpeed * Time.deltaTime), topLeft.transform.localScale.y - (shrinkSpeed * Time.deltaTime), topLeft.transform.localScale.z - (shrinkSpeed * Time.deltaTime));
            }
            else
            {
                topLeft.transform.localScale = new Vector3(0f, 0f, 0f);

                // Only a triangle filled by its tracks clears them when it empties, and only once,
                // since the flag drops here. As with a removal, the shared tracks' other-side
                // flags are cleared too.
                if(topLeftFilled == true)
                {
                    track01_01Crossed = false;
                    track01_02Crossed = false;
                    track04_01Crossed = false;
                    track04_04Crossed = false;
                    track05Crossed = false;

                    track01Lit.SetActive(false);
                    track05Lit.SetActive(false);
                    track04Lit.SetActive(false);

                    topLeftFilled = false;
                }
            }

            //TOP RIGHT

            if (topRight.transform.localScale.x > 0f)
            {

                topRight.transform.localScale = new Vector3(topRight.transform.localScale.x - (shrinkSpeed * Time.deltaTime), topRight.transform.localScale.y - (shrinkSpeed * Time.deltaTime), topRight.transform.localScale.z - (shrinkSpeed * Time.deltaTime));
            }
            else
            {
                topRight.transform.localScale = new Vector3(0f, 0f, 0f);

                if (topRightFilled == true)
                {
                    track01_01Crossed = false;
                    track01_02Crossed = false;
                    track02_02Crossed = false;
                    track02_03Crossed = false;
                    track06Crossed = false;

                    track01Lit.SetActive(false);
                    track06Lit.SetActive(false);
                    track02Lit.SetActive(false);

                    topRightFilled = false;
                }
            }

            // BOTTOM RIGHT

            if (botRight.transform.localScale.x > 0f)
            {

                botRight.transform.localScale = new Vector3(botRight.transform.localScale.x - (shrinkSpeed * Time.deltaTime), botRight.transform.localScale.y - (shrinkSpeed * Time.deltaTime), botRight.transform.localScale.z - (shrinkSpeed * Time.deltaTime));
            }
            else
            {
                botRight.transform.localScale = new Vector3(0f, 0f, 0f);

                if (botRightFilled == true)
                {
                    track02_03Crossed = false;
                    track03_03Crossed = false;
                    track02_02Crossed = false;
                    track03_04Crossed = false;
                    track07Crossed = false;

                    track02Lit.SetActive(false);
                    track07Lit.SetActive(false);
                    track03Lit.SetActive(false);

                    botRightFilled = false;
                }
            }

            // BOTTOM LEFT

            if (botLeft.transform.localScale.x > 0f)
            {

                botLeft.transform.localScale = new Vector3(botLeft.transform.localScale.x - (shrinkSpeed * Time.deltaTime), botLeft.transform.localScale.y - (shrinkSpeed * Time.deltaTime), botLeft.transform.localScale.z - (shrinkSpeed * Time.deltaTime));
            }
            else
            {
                botLeft.transform.localScale = new Vector3(0f, 0f, 0f);

                if (botLeftFilled == true)
                {
                    track03_03Crossed = false;
                    track04_04Crossed = false;
                    track03_04Crossed = false;
                    track04_01Crossed = false;
                    track08Crossed = false;

                    track03Lit.SetActive(false);
                    track08Lit.SetActive(false);
                    track04Lit.SetActive(false);

                    botLeftFilled = false;
                }
            }
        }

        // Completion requires all four triangles above zero at the same time. It runs after the
        // fill checks, so a triangle filled this frame counts. successFill stops the check from
        // firing again while the completion shrink runs.
        if(topLeft.transform.localScale.x > 0f)
        {
            if (topRight.transform.localScale.x > 0f)
            {
                if (botRight.transform.localScale.x > 0f)
                {
                    if (botLeft.transform.localScale.x > 0f && successFill == false)
                    {
                        // Snapping all four to scale 1 gives them the same starting point for the
                        // completion shrink.
                        botLeft.transform.localScale = new Vector3(1f, 1f, 1f); 
                        botRight.transform.localScale = new Vector3(1f, 1f, 1f);
                        topLeft.transform.localScale = new Vector3(1f, 1f, 1f);
                        topRight.transform.localScale = new Vector3(1f, 1f, 1f);

                        botLeftC.color = new Color32(243, 243, 243, 125);
                        botRightC.color = new Color32(243, 243, 243, 125);
                        topLeftC.color = new Color32(243, 243, 243, 125);
                        topRightC.color = new Color32(243, 243, 243, 125);

                        AudioManager.Instance.PlayReverse();
                        AudioManager.Instance.PlayWhoosh();
                        Instantiate(diamondFill, gameObject.transform.position, Quaternion.identity);
                        successFill = true;
                    }
                }
            }
        }

        if(successFill == true)
        {
            // Only botLeft is tested, because all four started at 1 and lose the same step each
            // frame.
            if(botLeft.transform.localScale.x > 0f)
            {
                // This step is fixed per frame, so the length of the completion animation depends
                // on frame rate.
                topLeft.transform.localScale = new Vector3(topLeft.transform.localScale.x - shrinkSpeedSuccess, topLeft.transform.localScale.y - shrinkSpeedSuccess, topLeft.transform.localScale.z - shrinkSpeedSuccess);
                topRight.transform.localScale = new Vector3(topRight.transform.localScale.x - shrinkSpeedSuccess, topRight.transform.localScale.y - shrinkSpeedSuccess, topRight.transform.localScale.z - shrinkSpeedSuccess);
                botRight.transform.localScale = new Vector3(botRight.transform.localScale.x - shrinkSpeedSuccess, botRight.transform.localScale.y - shrinkSpeedSuccess, botRight.transform.localScale.z - shrinkSpeedSuccess);
                botLeft.transform.localScale = new Vector3(botLeft.transform.localScale.x - shrinkSpeedSuccess, botLeft.transform.localScale.y - shrinkSpeedSuccess, botLeft.transform.localScale.z - shrinkSpeedSuccess);
            }
            else
            {
                 Instantiate(triangleFill, gameObject.transform.position, Quaternion.identity);
                 AudioManager.Instance.Point();
                 AudioManager.Instance.PlayEnemyExplode();
                 CameraShakeNew.shakeSmall = true;
                 // For example, with multiplierNumber at 3 the board pays 15 points, and the
                 // spawned points text shows the same 15.
                 Gameplay.playerScore += 5*Gameplay.multiplierNumber;
                 Gameplay.achievementCheck = true;
                 Instantiate(pointsText, gameObject.transform.position, Quaternion.identity).GetComponent<PointsText>().pointsValue = 5*Gameplay.multiplierNumber;
                 Gameplay.roundDiamondsFilled++;
                 // The clear is deferred to the next Update, where the reset block runs before any
                 // new crossings are read.
                 resetTriangles = true;
                 successFill = false;
            }



        }
    
    }
}
