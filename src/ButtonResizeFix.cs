/*
 * Resets the local scale of a fixed set of menu, options, video, controls, game-over and credits
 * buttons to preset values each time the static fixSize flag is raised. Other code sets fixSize to
 * true. The next Update writes all the listed scales and then clears the flag, so each request
 * applies the sizes once rather than every frame.
 */
using UnityEngine;

public class ButtonResizeFix : MonoBehaviour {

	/// <summary>
	/// Static request flag shared by all instances. Any script can raise it, and whichever
	/// ButtonResizeFix updates first consumes it, so other instances would not see that request.
	/// </summary>
	public static bool fixSize;

	/// <summary>
	/// Inspector references that must all be assigned. Update dereferences each one without a
	/// check, and a missing one throws before fixSize is cleared, so the throw would repeat every
	/// frame.
	/// </summary>
	public GameObject Menu_ArrowLeft;
	public GameObject Menu_ArrowRight;
	public GameObject MainPlayButton;
	public GameObject Options;
	public GameObject Exit;
	public GameObject Language_ArrowLeft;
	public GameObject Language_ArrowRight;
	public GameObject SFX_ArrowLeft;
	public GameObject SFX_ArrowRight;
	public GameObject Music_ArrowLeft;
	public GameObject Music_ArrowRight;
	public GameObject VibrateToggle;
	public GameObject VideoMenu;
	public GameObject CustomControls;
	public GameObject BackOptions;
	public GameObject ResArrowL;
	public GameObject ResArrowR;
	public GameObject ApplyButton;
	public GameObject Windowed;
	public GameObject Vsync;
	public GameObject BackToOptions;
	public GameObject SetControls;
	public GameObject SetToDefault;
	public GameObject BackToOptions2;
	public GameObject GoButton;
	public GameObject BackFromGame;
	public GameObject TweetScore;
	public GameObject LeaderBoards;
	public GameObject Thx_Twitter;
	public GameObject Thx_OtherProjects;
	public GameObject Thx_Website;
	public GameObject CloseThanks;
	public GameObject InstructGoButton;

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		if(fixSize == true)
		{
			// The menu arrows use 0.35, twice the 0.175 used by most of the buttons below.
			Menu_ArrowLeft.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
			Menu_ArrowRight.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
			MainPlayButton.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			Options.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			Exit.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			// The selector arrows are flattened: Y is 0.075, half of the 0.15 used for X and Z.
			Language_ArrowLeft.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			Language_ArrowRight.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			SFX_ArrowLeft.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			SFX_ArrowRight.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			Music_ArrowLeft.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			Music_ArrowRight.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			VibrateToggle.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			VideoMenu.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			CustomControls.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			BackOptions.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			ResArrowL.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			ResArrowR.transform.localScale = new Vector3(0.15f, 0.075f, 0.15f);
			ApplyButton.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			Windowed.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			Vsync.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			BackToOptions.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			SetControls.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			SetToDefault.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			BackToOptions2.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			GoButton.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			BackFromGame.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			// The share and leaderboard buttons use a smaller uniform 0.125.
			TweetScore.transform.localScale = new Vector3(0.125f, 0.125f, 0.125f);
			LeaderBoards.transform.localScale = new Vector3(0.125f, 0.125f, 0.125f);
			// The credits links halve X and Y but keep Z at 1.
			Thx_Twitter.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			Thx_OtherProjects.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			Thx_Website.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			CloseThanks.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			InstructGoButton.transform.localScale = new Vector3(0.175f, 0.175f, 0.175f);
			// Cleared only after every write succeeds, which ends the request.
			fixSize = false;
		}
	}
}
