using UnityEngine;

/// <summary>
/// handles all player movement and death
/// </summary>
public class PlayerScript : MonoBehaviour {
	/// <summary>
	/// Zone the player last arrived at, 1 to 5. Zone 1 sits at the origin, 2 at y 2.4, 3 at x
	/// 3.725, 4 at y -2.4 and 5 at x -3.725. It is static, so Start resets it because it would
	/// otherwise carry over into the next run.
	/// </summary>
	public static float activeZone = 1;

	GameObject player;
	public static bool playerMoving;
	public static bool playerMovingDouble;
	bool goingLeft;
	bool playerGrow = true;
	float playerSpeed;
	float playerSpeedBackup;
	float playerSizeL;
	float playerSizeH;

	/// <summary>
	/// Track currently being travelled, or 0 while resting in a zone. Tracks 5 to 8 only exist
	/// while the matching Gameplay flag is on.
	/// </summary>
	public static float activeTrack;
	bool moveToZone01;
	bool moveToZone02;
	bool moveToZone03;
	bool moveToZone04;
	bool moveToZone05;
	
	public static bool zone01Button;
	public static bool zone02Button;
	public static bool zone03Button;
	public static bool zone04Button;
	public static bool zone05Button;

	public GameObject zoneEnterParticle;

	public GameObject playerDeathParticle;
	public static bool playerDeath;

	public GameObject nearMissParticle;
	public GameObject pointsText;
	
	Vector3 fp;   //First touch position
    Vector3 lp;   //Last touch position

    float dragDistance;  //minimum distance for a swipe to be registered

	bool swipeLeft;
	bool swipeRight;
	bool swipeUp;
	bool swipeDown;
	public static bool buttonLeft;
	public static bool buttonRight;
	public static bool buttonUp;
	public static bool buttonDown;

    void Start()
    {
        player = gameObject;
        goingLeft = false;
        playerGrow = true;
        playerMoving = false;
        activeZone = 1;
        activeTrack = 0;

        moveToZone01 = false;
        moveToZone02 = false;
        moveToZone03 = false;
        moveToZone04 = false;
        moveToZone05 = false;
        zone01Button = false;
        zone02Button = false;
        zone03Button = false;
        zone04Button = false;
        zone05Button = false;

        swipeLeft = false;
        swipeRight = false;
        swipeUp = false;
        swipeDown = false;

        // Integer maths on the pixel height, so on a 1080 pixel screen a swipe must cover more
        // than 216 pixels on one axis to count.
        dragDistance = (Screen.height * 20) / 100; //dragDistance is 20% height of the screen


		//value for speed //size low //size high
		if (SaveManager.currentPlayer == 1)
		{
			playerSpeed = 1f*2.5f;
			playerSpeedBackup = 1f*2.5f;
			playerSizeL = 1f;
			playerSizeH = 1.1f;

		}
		if (SaveManager.currentPlayer == 2)
		{
			playerSpeed = 1f*2f;
			playerSpeedBackup = 1f*2f;
			playerSizeL = 0.75f;
			playerSizeH = 0.85f;
		}
		if (SaveManager.currentPlayer == 3)
		{
			playerSpeed = 1f*3f;
			playerSpeedBackup = 1f*3f;
			playerSizeL = 1.25f;
			playerSizeH = 1.35f;
		}
		if (SaveManager.currentPlayer == 4)
		{
			playerSpeed = 1f*3f;
			playerSpeedBackup = 1f*3f;
			playerSizeL = 1f;
			playerSizeH = 1.1f;
		}
		if (SaveManager.currentPlayer == 5)
		{
			playerSpeed = 1f*3.5f;
			playerSpeedBackup = 1f*3.5f;
			playerSizeL = 0.75f;
			playerSizeH = 0.85f;
		}
		if (SaveManager.currentPlayer == 6)
		{
			playerSpeed = 1f*3.5f;
			playerSpeedBackup = 1f*3.5f;
			playerSizeL = 0.5f;
			playerSizeH = 0.6f;
		}
	}

	/// <summary>
	/// Points are scored on leaving the near miss trigger, not entering it. The trigger is then
	/// destroyed so the same near miss cannot be scored twice.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "NearMiss")
		{
			AudioManager.Instance.PlayCloseCall();
			AudioManager.Instance.Point();
			SaveManager.nearMisses++;
			Gameplay.roundNearMisses++;
			Gameplay.playerScore++;
			Gameplay.achievementCheck = true;
			Instantiate(nearMissParticle, gameObject.transform.position, Quaternion.identity);
			Instantiate(pointsText, gameObject.transform.position, Quaternion.identity);
            Destroy(other.gameObject);
        }
	}
	
	void Update()
	{
		// Once the round ends, the death branch below runs on the same frame and destroys this
		// object.
		if (Gameplay.gameOn == false)
		{
			playerDeath = true;
		}
		
		if (playerDeath)
		{
			AudioManager.Instance.PlayFail();
			Instantiate(playerDeathParticle, player.transform.position, Quaternion.identity);
            CameraShakeNew.shakeBig = true;
            Destroy(gameObject);
            // The flag is static and would still be true for the next spawned player, who would
            // then die on his first frame.
            playerDeath = false;
		}

		//if your player is on a locked track, he dies
		if (activeTrack == 5 && Gameplay.Track05Enabled == false)
		{
			activeTrack = 0;
			Gameplay.collided = true;
			playerDeath = true;
		}
		if (activeTrack == 6 && Gameplay.Track06Enabled == false)
		{
			activeTrack = 0;
			Gameplay.collided = true;
			playerDeath = true;
		}
		if (activeTrack == 7 && Gameplay.Track07Enabled == false)
		{
			activeTrack = 0;
			Gameplay.collided = true;
			playerDeath = true;
		}
		if (activeTrack == 8 && Gameplay.Track08Enabled == false)
		{
			activeTrack = 0;
			Gameplay.collided = true;
			playerDeath = true;
		}
		


		//when moving into diagonal zone directional button, player spins
		if (goingLeft && playerMoving == true)
		{
			// Scaled by deltaTime times 60, so the spin is 10 degrees per frame at 60 fps and the
			// same rate at any other frame rate.
			player.transform.Rotate(0,0,10 * Time.deltaTime * 60);
		}
		else if (!goingLeft && playerMoving == true)
		{
			player.transform.Rotate(0,0,-10 * Time.deltaTime * 60);
		}
		if (playerMoving == false)
		{
			//player is shrinking and getting bigger forever
			if (player.transform.localScale.x < playerSizeH && playerGrow == true)
			{
				player.transform.localScale = new Vector3 (player.transform.localScale.x + (0.005f * Time.deltaTime * 60), player.transform.localScale.y + (0.005f * Time.deltaTime * 60), player.transform.localScale.z + (0.005f * Time.deltaTime * 60));
			}
			else
			{
				playerGrow = false;
			}
			if (player.transform.localScale.x > playerSizeL && playerGrow == false)
			{
				player.transform.localScale = new Vector3 (player.transform.localScale.x - (0.005f * Time.deltaTime * 60), player.transform.localScale.y - (0.005f * Time.deltaTime * 60), player.transform.localScale.z - (0.005f * Time.deltaTime * 60));
			}
			else
			{
				playerGrow = true;
			}
		}
		else
		{
			// The pulse is snapped to the low size during travel, so every trip starts from the
			// same scale.
			player.transform.localScale = new Vector3 (playerSizeL, playerSizeL, playerSizeL);
		}
		
		
		if (Gameplay.gameOn == true) //makes sure nothing can happen after the player is dead
		{
			//determines how long the player has been sitting still
			if (playerMoving == false)
			{
				Gameplay.timeSittingStill += Time.deltaTime;
			}
			
			//if the player wants to move using a mouse or the arrow keys or gamepad or a controller or touch, apply that speed
			if (Input.GetAxis("Joystick Horizontal") < -0.75f && SaveManager.customControls == 0 ||
			    Input.GetAxis("Joystick Horizontal") > 0.75f && SaveManager.customControls == 0 ||
			    Input.GetAxis("Joystick Vertical") < -0.75f && SaveManager.customControls == 0 ||
			    Input.GetAxis("Joystick Vertical") > 0.75f && SaveManager.customControls == 0 ||
			    Input.GetKey("up") && SaveManager.customControls == 0 || 
				Input.GetKey("down") && SaveManager.customControls == 0 || 
				Input.GetKey("left") && SaveManager.customControls == 0 || 
				Input.GetKey("right") && SaveManager.customControls == 0 || 
				Input.GetKey("w") && SaveManager.customControls == 0 || 
				Input.GetKey("s") && SaveManager.customControls == 0 || 
				Input.GetKey("a") && SaveManager.customControls == 0 ||
				Input.GetKey("d") && SaveManager.customControls == 0 ||
				Input.GetAxis("HorizontalDpad") < -0.99f && SaveManager.customControls == 0 ||
				Input.GetAxis("HorizontalDpad") > 0.99f && SaveManager.customControls == 0 ||
			    Input.GetAxis("VerticalDpad") > 0.99f && SaveManager.customControls == 0 ||
			    Input.GetAxis("VerticalDpad") < -0.99f && SaveManager.customControls == 0 ||
				Input.GetKey(SaveManager.customButton01) ||
				Input.GetKey(SaveManager.customButton02) ||
				Input.GetKey(SaveManager.customButton03) ||
				Input.GetKey(SaveManager.customButton04) ||
				InputManager.mouseDown == true
			)
			{
				if (GUIManager.controllerInUse || GUIManager.buttonsInUse) //if this button was used, give the player a boost // helps them reach later levels easers
				{
					playerMovingDouble = true;
					playerSpeed = (playerSpeedBackup *2);
				}
				else
				{
					playerMovingDouble = false;
					playerSpeed = (playerSpeedBackup);
				}
			}
			else
			{
				if (GUIManager.controllerInUse || GUIManager.buttonsInUse) //if this button was used, give the player a boost // helps them reach later levels easers
				{
					playerMovingDouble = false;
					playerSpeed = (playerSpeedBackup);
				}
				else
				{
					playerMovingDouble = true;
					playerSpeed = (playerSpeedBackup *2);
				}
			}
			
			//if you are moving to zone 01 from another zone, do the following

			if (moveToZone01 == true)
			{
				//if you are already at zone01, stop moving
				if (player.transform.position.x == 0 && player.transform.position.y == 0)
				{
					//this makes sure your square tracks complete if you stop on the travel over the line
					if (activeTrack == 1)
					{
						Triangles.track01_01Crossed = true;
						Triangles.track01_02Crossed = true;
					}
					if (activeTrack == 2)
					{
						Triangles.track02_02Crossed = true;
						Triangles.track02_03Crossed = true;
					}
					if (activeTrack == 3)
					{
						Triangles.track03_03Crossed = true;
						Triangles.track03_04Crossed = true;
					}
					if (activeTrack == 4)
					{
						Triangles.track04_04Crossed = true;
						Triangles.track04_01Crossed = true;
					}
					// Clearing activeTrack before the next frame keeps the locked-track check from
					// killing a player who has already arrived.
					activeTrack = 0;
					Gameplay.roundTracksCrossed++ ;
					Instantiate(zoneEnterParticle, new Vector3 (0, 0, 0), Quaternion.identity);
					activeZone = 1;
					moveToZone01 = false;
					playerMoving = false;
				}
				//if not, continue movement
				else
				{
					player.transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,0,0), playerSpeed * Time.deltaTime );
				}
			}
			
			//if you are moving to zone 02 from another zone, do the following
			if (moveToZone02 == true)
			{
				//if you are already at zone02, stop moving
				if (player.transform.position.y == 2.4f)
				{
					//this makes sure your square tracks complete if you stop on the travel over the line
					if (activeTrack == 1)
					{
						Triangles.track01_01Crossed = true;
						Triangles.track01_02Crossed = true;
					}
					if (activeTrack == 5)
					{
						Triangles.track05Crossed = true;
					}
					if (activeTrack == 6)
					{
						Triangles.track06Crossed = true;
					}
					activeTrack = 0;
					Gameplay.roundTracksCrossed++ ;
					Instantiate(zoneEnterParticle, new Vector3 (0, 2.4f, 0), Quaternion.identity);
					activeZone = 2;
					moveToZone02 = false;
					playerMoving = false;
				}
				else
				{
					player.transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,2.4f,0), playerSpeed * Time.deltaTime );
				}
			}
			
			//if you are moving to zone 03 from another zone, do the following
			if (moveToZone03 == true)
			{
				if (player.transform.position.x == 3.725f)
				{
					//this makes sure your square tracks complete if you stop on the travel over the line
					if (activeTrack == 2)
					{
						Triangles.track02_02Crossed = true;
						Triangles.track02_03Crossed = true;
					}
					if (activeTrack == 6)
					{
						Triangles.track06Crossed = true;
					}
					if (activeTrack == 7)
					{
						Triangles.track07Crossed = true;
					}
					activeTrack = 0;
					Gameplay.roundTracksCrossed++ ;
					Instantiate(zoneEnterParticle, new Vector3 (3.725f, 0, 0), Quaternion.identity);
					activeZone = 3;
					moveToZone03 = false;
					playerMoving = false;
				}
				else
				{
					player.transform.position = Vector3.MoveTowards(transform.position, new Vector3(3.725f,0,0), playerSpeed * Time.deltaTime );
				}
			}
			
			//if you are moving to zone 04 from another zone, do the following
			if (moveToZone04 == true)
			{
				if (player.transform.position.y == -2.4f)
				{
					//this makes sure your square tracks complete if you stop on the travel over the line
					if (activeTrack == 3)
					{
						Triangles.track03_03Crossed = true;
						Triangles.track03_04Crossed = true;
					}
					if (activeTrack == 7)
					{
						Triangles.track07Crossed = true;
					}
					if (activeTrack == 8)
					{
						Triangles.track08Crossed = true;
					}
					activeTrack = 0;
					Gameplay.roundTracksCrossed++ ;
					Instantiate(zoneEnterParticle, new Vector3 (0, -2.4f, 0), Quaternion.identity);
					activeZone = 4;
					moveToZone04 = false;
					playerMoving = false;
				}
				else
				{
					player.transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,-2.4f,0), playerSpeed * Time.deltaTime );
				}
			}
			
			//if you are moving to zone 05 from another zone, do the following
			if (moveToZone05 == true)
			{
				if (player.transform.position.x == -3.725f)
				{
					//this makes sure your square tracks complete if you stop on the travel over the line
					if (activeTrack == 4)
					{
						Triangles.track04_04Crossed = true;
						Triangles.track04_01Crossed = true;
					}
					if (activeTrack == 5)
					{
						Triangles.track05Crossed = true;
					}
					if (activeTrack == 8)
					{
						Triangles.track08Crossed = true;
					}
					activeTrack = 0;
					Gameplay.roundTracksCrossed++ ;
					Instantiate(zoneEnterParticle, new Vector3 (-3.725f, 0, 0), Quaternion.identity);
					activeZone = 5;
					moveToZone05 = false;
					playerMoving = false;
				}
				else
				{
					player.transform.position = Vector3.MoveTowards(transform.position, new Vector3(-3.725f,0,0), playerSpeed * Time.deltaTime );
				}
			}
			
			// Swipes are read only while no swipe is pending and the player is at rest. A swipe
			// direction stays set until a move below consumes it.
			if (SaveManager.controlType == 1 && swipeDown == false && swipeLeft == false && swipeRight == false && swipeUp == false && playerMoving == false)
			{
				//deteremines if the player is using swipe controls on his phone/tablet
				if (Input.touchCount == 1) // user is touching the screen with a single touch
				{
					Touch touch = Input.GetTouch(0);
					if(touch.phase == TouchPhase.Began) //check for the first touch
					{
						fp = touch.position;
						lp = touch.position;
				    }
					else if(touch.phase == TouchPhase.Moved) // update the last position based on where they touched
				    {
						lp = touch.position;   
					}
					else if(touch.phase == TouchPhase.Ended) //check if the finger is removed from the screen
				    {
						lp = touch.position;  //last touch position. Ommitted if you use list
				    	// Only the end position matters. The drag must exceed dragDistance on at
				    	// least one axis, and the larger axis then decides the direction.
				    	if(Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
						{//It's a drag
							//check if the drag is vertical or horizontal
							if(Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
							{   
								if((lp.x > fp.x))  //if the touch is longer on x axis than y
								{
									Debug.Log("right");
									AudioManager.Instance.PlayMenuClick();
									swipeRight = true;
								}
								else
								{
									Debug.Log("left");
									AudioManager.Instance.PlayMenuClick();
									swipeLeft = true;
								}
							}
							else
							{   //the vertical movement is greater than the horizontal movement
								if(lp.y > fp.y)  //if the touch is longer on y axis than x, UP movement
							    {
									Debug.Log("up");
									AudioManager.Instance.PlayMenuClick();
									swipeUp = true;
								}
								else
								{   //Down movement
									Debug.Log("down");
									AudioManager.Instance.PlayMenuClick();
									swipeDown = true;
								}
							}
						}
				  	}
					else
					{   //the touch is stationary or cancelled
						Debug.Log("tap");
					}
				}
			}
			
			//if player is not moving and a directional button or key is pressed, start moving
			if (playerMoving == false)
			{
				//move left
				if (Input.GetAxis("Joystick Horizontal") < -0.75f && SaveManager.customControls == 0 ||
					Input.GetKey("left") && SaveManager.customControls == 0 ||
					Input.GetKey("a") && SaveManager.customControls == 0 ||
					Input.GetAxis("HorizontalDpad") < -0.99f && SaveManager.customControls == 0 ||
					Input.GetKey(SaveManager.customButton03) ||
				    buttonLeft == true ||
				    swipeLeft == true
				)
				{
					// Consumes one-shot swipe and button input even when the move is refused, such
					// as a locked track or a zone with no left neighbour.
					swipeLeft = false;
					buttonLeft = false;
					goingLeft = true;
					
					
					// From zone 3, going left or up leads toward zone 1 or 2, and from zone 5
					// going right leads back to zone 1. Each pair of zones is joined by exactly
					// one track number.
					if (activeZone == 1)
					{
						playerMoving = true;
						moveToZone05 = true;
						activeTrack = 4;
					}
					else if (activeZone == 2)
					{
						if (Gameplay.Track05Enabled == true)
						{
							playerMoving = true;
							moveToZone05 = true;
							activeTrack = 5;
						}
					}
					else if (activeZone == 3)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 2;
					}
					else if (activeZone == 4)
					{
						if (Gameplay.Track08Enabled == true)
						{
							playerMoving = true;
							moveToZone05 = true;
							activeTrack = 8;
						}
					}
				}
			}
			
			//move right
			if (playerMoving == false) 
			{
				if (Input.GetAxis("Joystick Horizontal") > 0.75f && SaveManager.customControls == 0 ||
					Input.GetKey("right") && SaveManager.customControls == 0 ||
					Input.GetKey("d") && SaveManager.customControls == 0 ||
					Input.GetAxis("HorizontalDpad") > 0.99f && SaveManager.customControls == 0 ||
				    Input.GetKey(SaveManager.customButton04) ||
				    buttonRight == true ||
				    swipeRight == true

				)
				{
					swipeRight = false;
					buttonRight = false;
					goingLeft = false;	

					if (activeZone == 1)
					{
						playerMoving = true;
						moveToZone03 = true;
						activeTrack = 2;
					}
					else if (activeZone == 2)
					{
						if (Gameplay.Track06Enabled == true)
						{
							playerMoving = true;
							moveToZone03 = true;
							activeTrack = 6;
						}
					}
					else if (activeZone == 4)
					{
						if (Gameplay.Track07Enabled == true)
						{
							playerMoving = true;
							moveToZone03 = true;
							activeTrack = 7;
						}
					}
					else if (activeZone == 5)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 4;
					}
				}
			}

			
			//move up
			if (playerMoving == false)
			{
				// The joystick vertical axis counts as up when negative, while the dpad counts as
				// up when positive.
				if (Input.GetAxis("Joystick Vertical") < -0.75f && SaveManager.customControls == 0 ||
					Input.GetKey("up") && SaveManager.customControls == 0 ||
					Input.GetKey("w") && SaveManager.customControls == 0 || 
					Input.GetAxis("VerticalDpad") > 0.99f && SaveManager.customControls == 0 ||
				    Input.GetKey(SaveManager.customButton01) ||
				    buttonUp == true ||
				    swipeUp == true
				)
				{
					swipeUp = false;
					buttonUp = false;

					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone02 = true;
						activeTrack = 1;
					}
					else if (activeZone == 3)
					{
						if (Gameplay.Track06Enabled == true)
						{
							playerMoving = true;
							goingLeft = true;
							moveToZone02 = true;
							activeTrack = 6;
						}
					}
					else if (activeZone == 4)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone01 = true;
						activeTrack = 3;
					}
					else if (activeZone == 5)
					{
						if (Gameplay.Track05Enabled == true)
						{
							playerMoving = true;
							goingLeft = false;
							moveToZone02 = true;
							activeTrack = 5;
						}
					}
				}
			}


			//move down
			if (playerMoving == false)
			{
				if (Input.GetAxis("Joystick Vertical") > 0.75f && SaveManager.customControls == 0 ||
					Input.GetKey("down") && SaveManager.customControls == 0 || 
					Input.GetKey("s") && SaveManager.customControls == 0 || 
					Input.GetAxis("VerticalDpad") < -0.99f && SaveManager.customControls == 0 ||
				    Input.GetKey(SaveManager.customButton02) ||
				    buttonDown == true ||
				    swipeDown == true
				)
				{
					swipeDown = false;
					buttonDown = false;

					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone04 = true;
						activeTrack = 3;
					}
					else if (activeZone == 2)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone01 = true;
						activeTrack = 1;
					}
					else if (activeZone == 3)
					{
						if (Gameplay.Track07Enabled == true)
						{
							playerMoving = true;
							goingLeft = true;
							moveToZone04 = true;
							activeTrack = 7;
						}
					}
					else if (activeZone == 5)
					{
						if (Gameplay.Track08Enabled == true)
						{
							playerMoving = true;
							goingLeft = false;
							moveToZone04 = true;
							activeTrack = 8;
						}
					}
				}
			}

			
			//check for mouse button directions
			if (playerMoving == false)
			{	
				if (zone01Button == true)
				{
					if (activeZone == 2)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone01 = true;
						activeTrack = 1;
					}
					else if (activeZone == 3)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 2;
					}
					else if (activeZone == 4)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone01 = true;
						activeTrack = 3;
					}
					else if (activeZone == 5)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 4;
					}
					// Cleared even when the press was for the zone already occupied, so it cannot
					// fire later.
					zone01Button = false;
				}
				if (zone02Button == true)
				{
					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone02 = true;
						activeTrack = 1;
					}
					else if (activeZone == 3 && Gameplay.Track06Enabled == true)
					{
						playerMoving = true;
						moveToZone02 = true;
						activeTrack = 6;
					}
					else if (activeZone == 4)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone01 = true;
						activeTrack = 3;
					}
					else if (activeZone == 5 && Gameplay.Track05Enabled == true)
					{
						playerMoving = true;
						moveToZone02 = true;
						activeTrack = 5;
					}
					zone02Button = false;
				}
				if (zone03Button == true)
				{
					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone03 = true;
						activeTrack = 2;
					}
					else if (activeZone == 2 && Gameplay.Track06Enabled == true)
					{
						playerMoving = true;
						moveToZone03 = true;
						activeTrack = 6;
					}
					else if (activeZone == 4 && Gameplay.Track07Enabled == true)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone03 = true;
						activeTrack = 7;
					}
					else if (activeZone == 5)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 4;
					}
					zone03Button = false;
				}
				if (zone04Button == true)
				{
					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone04 = true;
						activeTrack = 3;
					}
					else if (activeZone == 2)
					{
						playerMoving = true;
						moveToZone01 = true;
						activeTrack = 1;
					}
					else if (activeZone == 3 && Gameplay.Track07Enabled == true)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone04 = true;
						activeTrack = 7;
					}
					else if (activeZone == 5 && Gameplay.Track08Enabled == true)
					{
						playerMoving = true;
						moveToZone04 = true;
						activeTrack = 8;
					}
					zone04Button = false;
				}
				if (zone05Button == true)
				{
					if (activeZone == 1)
					{
						playerMoving = true;
						goingLeft = false;
						moveToZone05 = true;
						activeTrack = 4;
					}
					else if (activeZone == 2 && Gameplay.Track05Enabled == true)
					{
						playerMoving = true;
						moveToZone05 = true;
						activeTrack = 5;
					}
					else if (activeZone == 3)
					{
						playerMoving = true;
						goingLeft = true;
						moveToZone01 = true;
						activeTrack = 2;
					}
					else if (activeZone == 4 && Gameplay.Track08Enabled == true)
					{
						playerMoving = true;
						moveToZone05 = true;
						activeTrack = 8;
					}
					zone05Button = false;
				}
			}
		}
	}
}
