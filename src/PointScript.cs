/*
 * Spawns a collectible point at one of the preset positions, keeps it hidden and untouchable for a
 * short delay, and then grows it to full size. It then moves the point back and forth along a
 * short path set by its spawn index until it is collected, hit by an enemy, or removed. Start
 * picks the index and the first direction. Each frame, Update runs the delay, the growth, the
 * removal checks and the movement, in that order, and OnTriggerEnter handles contact. Every
 * removal path clears the shared Gameplay.pointPresent flag except the one taken when
 * Gameplay.gameOn is false.
 */
using UnityEngine;

public class PointScript : MonoBehaviour {

	public GameObject pointExplodeParticle;
	public GameObject pointGrabExplodeParticle;
	public GameObject pointsText;
	public GameObject actualPoint;
	public GameObject actualParticle;
	/// <summary>
	/// Positions indexed by pointSpawnIndex: Start reads the first 4 entries, or the first 12 when
	/// all four extra tracks are enabled.
	/// </summary>
	public Vector3[] pointSpawn;
	private int pointSpawnIndex;
	/// <summary>
	/// Direction of the back-and-forth movement; true means heading toward the first target checked
	/// for the index in Update.
	/// </summary>
	private bool pointMoveForward;
	private bool growParticle;
	/// <summary>
	/// Seconds since spawn, counted up to the 0.75 second activation delay.
	/// </summary>
	private float pointSpawnTimer;
	/// <summary>
	/// Units per second for the growth; movement divides it by 2.5, which gives 0.4 units per
	/// second at the default of 1.
	/// </summary>
	private float growSpeed = 1f;

	//Picks a random spawn position, so they don't just stay in one spot.
	void Start ()
	{

		if (Gameplay.Track05Enabled && Gameplay.Track06Enabled && Gameplay.Track07Enabled && Gameplay.Track08Enabled)
		{

			// Random.Range with ints excludes the maximum, so this gives 0 to 11, and the call
			// below gives 0 to 3, the four base positions.
			pointSpawnIndex = Random.Range(0,12);

		}

		else
		{

			pointSpawnIndex = Random.Range(0,4);

		}

		transform.position = pointSpawn[pointSpawnIndex];

		// The collider and the visible point stay off until the delay in Update ends, so nothing
		// can touch the point before it appears.
		GetComponent<SphereCollider>().enabled = false;

		actualPoint.SetActive(false);

		// Starts from zero scale so that Update can grow it.
		actualPoint.transform.localScale = new Vector3(0,0,0);

		int randomDirection;

		randomDirection = Random.Range(0, 100);

		// Values 0 to 49 out of 0 to 99 give an even chance of starting in the forward direction.
		if(randomDirection >= 0 && randomDirection <50)
		{

			pointMoveForward = true;

		}


	}

	void Update ()
	{

		// Once the delay has passed, the timer is parked at 2 below, which keeps it out of this
		// branch; activation runs only once, while actualPoint is still hidden.
		if(pointSpawnTimer <= 0.75f)
		{

			pointSpawnTimer += Time.deltaTime;

		}

		// A single long frame can carry the timer well past 0.75, so any time past the delay
		// activates the point.
		if(pointSpawnTimer > 0.75f && actualPoint.activeSelf == false)
		{

			GetComponent<SphereCollider>().enabled = true;

			actualPoint.SetActive(true);

			growParticle = true;

			pointSpawnTimer = 2;

		}

		if(growParticle == true)
		{

			// Each axis grows by growSpeed * deltaTime per frame; at 60 fps with growSpeed 1 that
			// is about 0.017 a frame, so full size arrives after roughly one second, and the scale
			// is snapped to exactly 1 once x passes 1.
			if (actualPoint.transform.localScale.x <= 1)
			{

				actualPoint.transform.localScale = new Vector3(actualPoint.transform.localScale.x + growSpeed * Time.deltaTime, actualPoint.transform.localScale.y + growSpeed * Time.deltaTime, actualPoint.transform.localScale.z + growSpeed * Time.deltaTime);

			}

			else
			{

				// Runs once, when growth finishes; enabling actualParticle is also what starts the
				// movement further down.
				AudioManager.Instance.PlaySuckedIn();

				actualParticle.SetActive(true);

				actualPoint.transform.localScale = new Vector3(1,1,1);

				growParticle = false;

			}

		}


		// When the round is no longer running, the point explodes and is removed without touching
		// pointPresent.
		if(Gameplay.gameOn == false)
		{

			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Destroy(gameObject);

		}

		// Extra positions are tied to tracks: 4 and 8 to Track06, 5 and 9 to Track05, 6 and 10 to
		// Track07, 7 and 11 to Track08. If a point's track is switched off while the point is
		// alive, it explodes and clears pointPresent.
		if (pointSpawnIndex == 4 && Gameplay.Track06Enabled == false || pointSpawnIndex == 8 && Gameplay.Track06Enabled == false)
		{

			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Gameplay.pointPresent = false;

			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(gameObject);

		}

		if (pointSpawnIndex == 5 && Gameplay.Track05Enabled == false || pointSpawnIndex == 9 && Gameplay.Track05Enabled == false)
		{
			
			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Gameplay.pointPresent = false;

			Destroy(gameObject);

		}

		if (pointSpawnIndex == 6 && Gameplay.Track07Enabled == false || pointSpawnIndex == 10 && Gameplay.Track07Enabled == false)
		{
			
			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Gameplay.pointPresent = false;

			Destroy(gameObject);

		}

		if (pointSpawnIndex == 7 && Gameplay.Track08Enabled == false || pointSpawnIndex == 11 && Gameplay.Track08Enabled == false)
		{
			
			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Gameplay.pointPresent = false;

			Destroy(gameObject);

		}


		// Movement waits for the growth to finish. Each index bounces between two fixed targets,
		// and MoveTowards carries the point in a straight line toward the current one; the
		// direction flips once the checked coordinate reaches that target's value.
		if(actualParticle.activeSelf == true)
		{

			if(pointSpawnIndex == 0)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.y < 1.8f)
					{

						// Index 0 runs vertically between y 0.55 and 1.8, index 1 along x between
						// 0.55 and 3.15, index 2 along y between -0.55 and -1.85, and index 3
						// along x between -0.55 and -3.15.
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 1.8f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.y > 0.55f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 0.55f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if(pointSpawnIndex == 1)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x < 3.15f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(3.15f,0, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x > 0.55f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0.55f, 0, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if(pointSpawnIndex == 2)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.y > -1.85f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, -1.85f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.y < -0.55f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, -0.55f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if(pointSpawnIndex == 3)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x > -3.15f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-3.15f, 0, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x < -0.55f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-0.55f, 0, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			// Indices 4 to 11 run diagonally, and only x is checked to flip direction. For 4 and 8
			// the ends are (0.475, 2.1) and (3.325, 0.3), about 3.37 units apart, so one trip
			// takes about 8.4 seconds at 0.4 units per second. The other pairs mirror these ends
			// in x, in y or in both.
			if (pointSpawnIndex == 4 || pointSpawnIndex == 8)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x > 0.475f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0.475f, 2.1f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x < 3.325f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(3.325f, 0.3f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if (pointSpawnIndex == 5 || pointSpawnIndex == 9)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x < -0.475f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-0.475f, 2.1f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x > -3.325f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-3.325f, 0.3f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if (pointSpawnIndex == 6 || pointSpawnIndex == 10)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x > 0.475f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(0.475f, -2.1f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x < 3.325f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(3.325f, -0.3f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

			if (pointSpawnIndex == 7 || pointSpawnIndex == 11)
			{

				if (pointMoveForward == true)
				{

					if (transform.position.x < -0.475f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-0.475f, -2.1f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = false;

					}

				}

				else
				{

					if (transform.position.x > -3.325f)
					{

						transform.position = Vector3.MoveTowards(transform.position, new Vector3(-3.325f, -0.3f, 0), (growSpeed / 2.5f) * Time.deltaTime);

					}

					else
					{

						pointMoveForward = true;

					}

				}

			}

		}

	}

	/// <summary>
	/// Contact can only happen once Update has enabled the collider. Both handled outcomes clear
	/// pointPresent, shake the camera, spawn the explosion and destroy the point.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		//Checks if the player has grabbed the point.
		if (other.gameObject.tag == "Player")
		{
            AudioManager.Instance.PlayEnemyExplode();
            AudioManager.Instance.Point();

            Gameplay.pointPresent = false;

            // A grab adds the current multiplier to the score, counts the grab for the round, and
            // flags an achievement check.
            Gameplay.playerScore += Gameplay.multiplierNumber;

            Gameplay.achievementCheck = true;

            Gameplay.roundPointsGrabbed += 1;

            CameraShakeNew.shakeSmall = true;

            Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

            Instantiate(pointGrabExplodeParticle, gameObject.transform.position, Quaternion.identity);

            // The floating text is handed the same amount that was just added to the score.
            Instantiate(pointsText, gameObject.transform.position, Quaternion.identity).GetComponent<PointsText>().pointsValue = Gameplay.multiplierNumber;

            Destroy(gameObject);

        }

		// Any of the six enemy tags destroys the point without scoring.
		if (other.gameObject.tag == "Enemy01" || other.gameObject.tag == "Enemy02" || other.gameObject.tag == "Enemy03" || other.gameObject.tag == "Enemy04" || other.gameObject.tag == "Enemy05" || other.gameObject.tag == "Enemy06")
		{
			
			AudioManager.Instance.PlayEnemyExplode();

			Gameplay.pointPresent = false;

			CameraShakeNew.shakeSmall = true;

			Instantiate(pointExplodeParticle, gameObject.transform.position, Quaternion.identity);

			Destroy(gameObject);

		}


	}

}
