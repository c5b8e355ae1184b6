/*
 * Runs the character-select screen. Other code raises the static flags changePlayerLeft,
 * changePlayerRight and unlockPlayer. Update handles each raised flag once and then clears it, and
 * every path ends in RefreshCurrentPlayer. That method shows the selected model, swaps the start
 * and unlock buttons and hides the grey covers of unlocked players. SaveManager.currentPlayer is
 * the shared selection, kept between 1 and 6 by the change methods.
 */
using UnityEngine;

/// <summary>
/// used to determine what player the player has selected, and whether they have unlocked it yet
/// </summary>
public class PlayerSelectMenu : MonoBehaviour {
	public GameObject[] players;
	
	public static bool changePlayerLeft;
	public static bool changePlayerRight;
	
	public static bool ableToPlay = true;
	public static bool unlockPlayer;

	public GameObject unlockButton;
	public GameObject startButton;
	
	public TextMesh player04;
	public TextMesh player04b;
	public TextMesh player05;
	public TextMesh player05b;
	public TextMesh player06;
	public TextMesh player06b;

	public GameObject player02g;
	public GameObject player03g;
	public GameObject player04g;
	public GameObject player04gSub;

	public GameObject player05g;
	public GameObject player05gSub;

	public GameObject player06g;
	public GameObject player06gSub;



	void Start () 
	{
		RefreshCurrentPlayer();
	}
	
	/// <summary>
	/// Wraps around: stepping left from player 1 selects player 6.
	/// </summary>
	void ChangePlayerLeft()
	{
		if (SaveManager.currentPlayer > 1)
		{
			SaveManager.currentPlayer --;
			
		}
		else
		{
			SaveManager.currentPlayer = 6;
		}
		
		RefreshCurrentPlayer();
	}
	
	/// <summary>
	/// Wraps around: stepping right from player 6 selects player 1.
	/// </summary>
	void ChangePlayerRight()
	{
		if (SaveManager.currentPlayer < 6)
		{
			SaveManager.currentPlayer ++;
			
		}
		else
		{
			SaveManager.currentPlayer = 1;
		}
		
		RefreshCurrentPlayer();
	}
	
	/// <summary>
	/// Only redraws, so the display reflects whatever unlock values SaveManager holds when the
	/// unlockPlayer flag is raised.
	/// </summary>
	void UnlockPlayer()
	{
		RefreshCurrentPlayer();
	}
	
	void Locked()
	{
		ableToPlay = false;
		startButton.SetActive(false);
		unlockButton.SetActive(true);
	}
	
	void Unlocked()
	{
		ableToPlay = true;
		startButton.SetActive(true);
		unlockButton.SetActive(false);
	}
	
	
	
	/// <summary>
	/// The players array is indexed directly by currentPlayer (1 to 6), so it needs at least seven
	/// entries; entry 0 is hidden here and never shown.
	/// </summary>
	void RefreshCurrentPlayer()
	{
		//reset the players
		foreach (GameObject player in players)
		{
			player.SetActive(false);
		}
		
		//deactivate and reactivate correct corresponding player
		players[SaveManager.currentPlayer].SetActive(true);
		
		//if they have locked players checks locked
		if (SaveManager.currentPlayer == 2 && SaveManager.player02 == 0)
		{
			Locked();
		}
		else if (SaveManager.currentPlayer == 3 && SaveManager.player03 == 0)
		{
			Locked();
		}
		else if (SaveManager.currentPlayer == 4 && SaveManager.player04 == 0)
		{
			Locked();
		}
		else if (SaveManager.currentPlayer == 5 && SaveManager.player05 == 0)
		{
			Locked();
		}
		else if (SaveManager.currentPlayer == 6 && SaveManager.player06 == 0)
		{
			Locked();
		}
		else
		{
			Unlocked();
		}
		
		

		//grey out buttons that have been unlocked
		if (SaveManager.player02 == 1)
		{
			player02g.SetActive(false);
		}
		if (SaveManager.player03 == 1)
		{
			player03g.SetActive(false);
		}
		if (SaveManager.player04 == 1)
		{
			player04g.SetActive(false);
			player04gSub.SetActive(false);
		}
		if (SaveManager.player05 == 1)
		{
			player05g.SetActive(false);
			player05gSub.SetActive(false);
		}
		if (SaveManager.player06 == 1)
		{
			player06g.SetActive(false);
			player06gSub.SetActive(false);
		}

	}


	
	// Update is called once per frame
	void Update () 
	{
		// Each flag is cleared after its handler runs, so one raise gives exactly one step and one
		// click sound.
		if (changePlayerLeft == true)
		{
			AudioManager.Instance.PlayMenuClick();	
			ChangePlayerLeft();
			changePlayerLeft = false;
		}
		if (changePlayerRight == true)
		{
			AudioManager.Instance.PlayMenuClick();	
			ChangePlayerRight();
			changePlayerRight = false;
		}
		if (unlockPlayer == true)
		{
			UnlockPlayer();
			unlockPlayer = false;
		}
		
		//swtich the unlock texts based on the enemies you've destroyed/diamonds filled etc.
		if (SaveManager.player04 == 0)
		{
			if (SaveManager.enemiesDestroyed == 0)
			{
				player04.text = "";
				player04b.text = "";
			}
			else
			{
				player04.text = SaveManager.enemiesDestroyed.ToString() + "/100";
				player04b.text = SaveManager.enemiesDestroyed.ToString() + "/100";
			}
		}
		if (SaveManager.player05 == 0)
		{
			if (SaveManager.diamondsFilled == 0)
			{
				player05.text = "";
				player05b.text = "";
			}
			else
			{
				player05.text = SaveManager.diamondsFilled.ToString() + "/250";
				player05b.text = SaveManager.diamondsFilled.ToString() + "/250";
			}
		}
		if (SaveManager.player06 == 0)
		{
			if (SaveManager.totalPoints == 0)
			{
				player06.text = "";
				player06b.text = "";
			}
			else
			{
				player06.text = SaveManager.totalPoints.ToString() + "/15,000";
				player06b.text = SaveManager.totalPoints.ToString() + "/15,000";
			}
		}
	}
}
