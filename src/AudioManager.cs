/*
 * Plays the game's sound effects and music through a fixed set of AudioSources. The static
 * instance and the two on/off flags are set in Start from SaveManager, and the toggle methods flip
 * the flags and write them back as 1 or 0. Most effect methods check audioEnabled and that the
 * clip is non-null, then set the clip, pitch and volume and play it. Several effects rotate across
 * three sources, so calls in quick succession can overlap instead of restarting one source. Update
 * applies per-source volumes whenever the static setVol flag is raised.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	// Audio Sources
	public AudioSource musicPlayer;
	/// <summary>
	/// The three button sources form PlayMenuClick's rotation. Bing, Bong, EnemyExplode and
	/// SuckedIn likewise come in threes for their own rotations.
	/// </summary>
	public AudioSource buttonPlayer;
	public AudioSource buttonPlayer2;
	public AudioSource buttonPlayer3;
	/// <summary>
	/// Shared by PlayFail and PlayCloseCall, so either call replaces the clip the other is playing.
	/// </summary>
	public AudioSource FailPlayer;
	public AudioSource GameMusicPlayer;
	public AudioSource BingPlayer1;
	public AudioSource BingPlayer2;
	public AudioSource BingPlayer3;
	public AudioSource BongPlayer1;
	public AudioSource BongPlayer2;
	public AudioSource BongPlayer3;
	public AudioSource ShrinkPopPlayer;
	public AudioSource ExpandContractPlayer;
	public AudioSource EnemyExplodePlayer01;
	public AudioSource EnemyExplodePlayer02;
	public AudioSource EnemyExplodePlayer03;
	public AudioSource WhooshPlayer;
	public AudioSource SuckedInPlayer01;
	public AudioSource SuckedInPlayer02;
	public AudioSource SuckedInPlayer03;
	public AudioSource ReversePlayer;
	/// <summary>
	/// Shared by BuyYes, BuyNo and Point. Each of them sets its own pitch and volume, because the
	/// previous call may have left different values.
	/// </summary>
	public AudioSource BuyPlayer;

	public AudioClip menuClickClip;
	public AudioClip menuSelected;
	public AudioClip fail;
	public AudioClip music1;

	public AudioClip bing;
	public AudioClip bong;
	public AudioClip shrinkPop;
	public AudioClip expand;
	public AudioClip contract;
	/// <summary>
	/// Needs at least three entries, because PlayEnemyExplode indexes it with a value from 0 to 2.
	/// </summary>
	public AudioClip[] enemyExplode;
	public AudioClip whoosh;
	public AudioClip suckedIn;
	public AudioClip reverse;
	public AudioClip buyYes;
	public AudioClip buyNo;
	public AudioClip closeCall;
	public AudioClip pointSound;

	/// <summary>
	/// Loaded from SaveManager in Start and written back as 1 or 0 by ChangeAudioState and
	/// ChangeMusicState.
	/// </summary>
	public bool audioEnabled;
	public bool musicEnabled;

	float randPitch = 1;
	/// <summary>
	/// Cycles 1 → 2 → 3 → 1. A value outside 1–3 would make PlayMenuClick play nothing.
	/// </summary>
	int buttonRandomPlayer = 1;
	/// <summary>
	/// bingPlay, bongPlay, enemyExplodeRandPlayer and suckedInRandPlayer are float counters that
	/// start at 0 and cycle 0 → 1 → 2 → 0. They are compared by exact equality.
	/// </summary>
	float bingPlay;
	float bongPlay;
	float enemyExplodeRandPlayer;
	int enemyExplodeRandSound;
	float suckedInRandPlayer;
	float suckedInRandPitch;

	/// <summary>
	/// Assigned only in Start, so Instance is null until this object's Start has run. Another
	/// AudioManager's Start would overwrite it.
	/// </summary>
	private static AudioManager instance = null;
	public static AudioManager Instance
	{
		get{return instance;}
	}

	void Start()
	{
		instance = this;
		// Only a stored value of 1 enables audio; any other value disables it.
		if (SaveManager.audioEnabled == 1) {
			audioEnabled = true;
		} else {
			audioEnabled = false;
		}

		if (SaveManager.musicEnabled == 1) {
			musicEnabled = true;
			// Starts only musicPlayer. GameMusicPlayer is started by CycleMusic1.
			if(musicPlayer){
				musicPlayer.Play();
			}
		} else {
			musicEnabled = false;
		}
	}

	/// <summary>
	/// Disabling stops every effect source, skipping any that is unassigned, but leaves both music
	/// sources alone. Enabling restarts nothing, so sound resumes with the next Play call.
	/// </summary>
	public void ChangeAudioState(){
		if(audioEnabled == true){
			audioEnabled = false;
			SaveManager.audioEnabled = 0;
			if(buttonPlayer){
				buttonPlayer.Stop();
			}
			if(buttonPlayer2){
				buttonPlayer2.Stop();
			}
			if(buttonPlayer3){
				buttonPlayer3.Stop();
			}
			if(FailPlayer){
				FailPlayer.Stop();
			}
			if(BingPlayer1){
				BingPlayer1.Stop();
			}
			if(BongPlayer1){
				BongPlayer1.Stop();
			}
			if(BingPlayer2){
				BingPlayer2.Stop();
			}
			if(BongPlayer2){
				BongPlayer2.Stop();
			}
			if(BingPlayer3){
				BingPlayer3.Stop();
			}
			if(BongPlayer3){
				BongPlayer3.Stop();
			}
			if(ShrinkPopPlayer){
				ShrinkPopPlayer.Stop();
			}
			if(ExpandContractPlayer){
				ExpandContractPlayer.Stop();
			}
			if(EnemyExplodePlayer01){
				EnemyExplodePlayer01.Stop();
			}
			if(EnemyExplodePlayer02){
				EnemyExplodePlayer02.Stop();
			}
			if(EnemyExplodePlayer03){	
				EnemyExplodePlayer03.Stop();
			}
			if(WhooshPlayer){
				WhooshPlayer.Stop();
			}
			if(ReversePlayer){
				ReversePlayer.Stop();
			}
			if(SuckedInPlayer01){
				SuckedInPlayer01.Stop();
			}
			if(SuckedInPlayer02){
				SuckedInPlayer02.Stop();
			}
			if(SuckedInPlayer03){
				SuckedInPlayer03.Stop();
			}
			if(BuyPlayer){
				BuyPlayer.Stop();
			}
		} else {
			audioEnabled = true;
			SaveManager.audioEnabled = 1;
		}
	}

	/// <summary>
	/// Disabling stops both music sources. Enabling only sets the flag, so game music plays again
	/// at the next CycleMusic1.
	/// </summary>
	public void ChangeMusicState(){
		if(musicEnabled == true){
			musicEnabled = false;
			SaveManager.musicEnabled = 0;
			if(musicPlayer){
				musicPlayer.Stop();
			}
			if(GameMusicPlayer){
				GameMusicPlayer.Stop();
			}
		} else {
			musicEnabled = true;
			SaveManager.musicEnabled = 1;
		}
	}

	public void PlayMenuSelected(){
		// BingPlayer3 is shared with the bing rotation and can cut it off.
		if (audioEnabled == true) {
			BingPlayer3.clip = menuSelected;
			BingPlayer3.Play ();
		}
	}

	public void PlayMenuClick(){
		// One pitch in the range 1–1.2 is picked per click and applied to whichever source is
		// next.
		randPitch = Random.Range (1f, 1.2f);
		// The counter advances even when the clip is missing or audio is off, so the rotation
		// keeps its place.
		if (buttonRandomPlayer == 1) {
			if (menuClickClip != null && audioEnabled == true) {
				buttonPlayer.clip = menuClickClip;
				buttonPlayer.pitch = randPitch;
				buttonPlayer.Play ();
			}
			buttonRandomPlayer = 2;
		} else if (buttonRandomPlayer == 2) {
			if (menuClickClip != null && audioEnabled == true) {
				buttonPlayer2.clip = menuClickClip;
				buttonPlayer2.pitch = randPitch;
				buttonPlayer2.Play ();
			}
			buttonRandomPlayer = 3;
		} else if (buttonRandomPlayer == 3) {
			if (menuClickClip != null && audioEnabled == true) {
				buttonPlayer3.clip = menuClickClip;
				buttonPlayer3.pitch = randPitch;
				buttonPlayer3.Play ();
			}
			buttonRandomPlayer = 1;
		}
	}
		
	public void PlayCloseCall(){
		if (closeCall != null && audioEnabled == true) {
			// Resets the pitch because PlayFail leaves FailPlayer at 0.8. The volume keeps
			// whatever PlayFail or setVolumes last set.
			FailPlayer.pitch = 1;
			FailPlayer.clip = closeCall;
			FailPlayer.Play ();
		}
	}

	public void PlayFail(){
		if (fail != null && audioEnabled == true) {
			// Scaled by the global audioVolume; for example, an audioVolume of 0.5 gives 1 × 0.5 =
			// 0.5. This overrides the value setVolumes gave FailPlayer until the next refresh.
			FailPlayer.volume = 1 * SaveManager.audioVolume;
			FailPlayer.pitch = 0.8f;
			FailPlayer.clip = fail;
			FailPlayer.Play ();
		}
	}

	public void PlayWhoosh(){
		if (whoosh != null && audioEnabled == true) {
			// The fixed 0.9 factor replaces the per-source level setVolumes applies, until
			// setVolumes runs again.
			WhooshPlayer.volume = 0.9f * SaveManager.audioVolume;
			WhooshPlayer.pitch = 1.5f;
			WhooshPlayer.clip = whoosh;
			WhooshPlayer.Play ();
		}
	}

	/// <summary>
	/// Uses BingPlayer1 directly and does not advance bingPlay, so the bing rotation is unaffected.
	/// </summary>
	public void PlayTrackRecover(){
		BingPlayer1.Stop ();
		BingPlayer1.clip = bing;
		BingPlayer1.Play ();
	}

	/// <summary>
	/// Plays the bong clip on BingPlayer2, which is part of the bing rotation.
	/// </summary>
	public void Enemy03Expand(){
		BingPlayer2.Stop ();
		BingPlayer2.clip = bong;
		BingPlayer2.Play ();
	}

	/// <summary>
	/// Consecutive calls go to BingPlayer1, BingPlayer2, BingPlayer3, then back to BingPlayer1.
	/// Stop before Play restarts a reused source from the start of the clip.
	/// </summary>
	public void PlayBing(){
		if (bingPlay == 0) {
			if (bing != null && audioEnabled == true) {
				BingPlayer1.Stop ();
				BingPlayer1.clip = bing;
				BingPlayer1.Play ();
			}
			bingPlay = 1;
		} else if(bingPlay == 1) {
			if (bing != null && audioEnabled == true) {
				BingPlayer2.Stop ();
				BingPlayer2.clip = bing;
				BingPlayer2.Play ();
			}
			bingPlay = 2;
		} else if (bingPlay == 2){
			if (bing != null && audioEnabled == true) {
				BingPlayer3.Stop ();
				BingPlayer3.clip = bing;
				BingPlayer3.Play ();
			}
			bingPlay = 0;
		}
	}

	/// <summary>
	/// Same three-step rotation as PlayBing, over the Bong sources.
	/// </summary>
	public void PlayBong(){
		if (bongPlay == 0) {
			if (bong != null && audioEnabled == true) {
				BongPlayer1.Stop ();
				BongPlayer1.clip = bong;
				BongPlayer1.Play ();
			}
			bongPlay = 1;
		} else if(bongPlay == 1) {
			if (bong != null && audioEnabled == true) {
				BongPlayer2.Stop ();
				BongPlayer2.clip = bong;
				BongPlayer2.Play ();
			}
			bongPlay = 2;
		} else if (bongPlay == 2){
			if (bong != null && audioEnabled == true) {
				BongPlayer3.Stop ();
				BongPlayer3.clip = bong;
				BongPlayer3.Play ();
			}
			bongPlay = 0;
		}
	}

	public void PlayEnemyExplode(){
		// The integer Random.Range excludes its maximum, so the index is 0, 1 or 2. Clip and pitch
		// are chosen independently of which source plays them.
		enemyExplodeRandSound = Random.Range (0, 3);
		float enemyExplodePitch = Random.Range (1.15f, 1.5f);
		// The counter advances whether or not anything played.
		if (enemyExplodeRandPlayer == 0) {
			if (enemyExplode[enemyExplodeRandSound] != null && audioEnabled == true) {
				EnemyExplodePlayer01.Stop ();
				EnemyExplodePlayer01.pitch = enemyExplodePitch;
				EnemyExplodePlayer01.clip = enemyExplode [enemyExplodeRandSound];
				EnemyExplodePlayer01.Play ();
			}
			enemyExplodeRandPlayer = 1;
		} else if(enemyExplodeRandPlayer == 1) {
			if (enemyExplode[enemyExplodeRandSound] != null && audioEnabled == true) {
				EnemyExplodePlayer02.Stop ();
				EnemyExplodePlayer02.pitch = enemyExplodePitch;
				EnemyExplodePlayer02.clip = enemyExplode [enemyExplodeRandSound];
				EnemyExplodePlayer02.Play ();
			}
			enemyExplodeRandPlayer = 2;
		} else if (enemyExplodeRandPlayer == 2){
			if (enemyExplode[enemyExplodeRandSound] != null && audioEnabled == true) {
				EnemyExplodePlayer03.Stop ();
				EnemyExplodePlayer03.pitch = enemyExplodePitch;
				EnemyExplodePlayer03.clip = enemyExplode [enemyExplodeRandSound];
				EnemyExplodePlayer03.Play ();
			}
			enemyExplodeRandPlayer = 0;
		}
	}

	public void PlayReverse(){
		if (reverse != null && audioEnabled == true) {
			ReversePlayer.Stop ();
			ReversePlayer.clip = reverse;
			ReversePlayer.Play ();
		}
	}
 
	/// <summary>
	/// Stop comes after pitch and volume are set but before the clip is swapped, so the new clip
	/// starts fresh.
	/// </summary>
	public void BuyYes(){
		if(buyYes != null && audioEnabled == true) {
			BuyPlayer.pitch = 0.8f;
			BuyPlayer.volume = 0.65f * SaveManager.audioVolume;
			BuyPlayer.Stop();
			BuyPlayer.clip = buyYes;
			BuyPlayer.Play ();
		}
	}

	public void BuyNo(){
		if(buyNo != null && audioEnabled == true) {
			BuyPlayer.pitch = 1;
			BuyPlayer.volume = 0.5f * SaveManager.audioVolume;
			BuyPlayer.Stop();
			BuyPlayer.clip = buyNo;
			BuyPlayer.Play ();
		}
	}

	public void Point(){
		if(pointSound != null && audioEnabled == true) {
			BuyPlayer.Stop();
			BuyPlayer.pitch = 0.6f;
			BuyPlayer.volume = 1f * SaveManager.audioVolume;
			BuyPlayer.clip = pointSound;
			BuyPlayer.Play ();
		}
	}

	/// <summary>
	/// Unlike the other rotations, this counter advances only inside the check. While audio is off
	/// or the clip is missing, the rotation stays on the same source.
	/// </summary>
	public void PlaySuckedIn(){
		suckedInRandPitch = Random.Range (0.9f, 1.3f);
		if (suckedInRandPlayer == 0) {
			if (suckedIn != null && audioEnabled == true) {
				SuckedInPlayer01.pitch = suckedInRandPitch;
				SuckedInPlayer01.volume = 0.8f * SaveManager.audioVolume;
				SuckedInPlayer01.Stop ();
				SuckedInPlayer01.clip = suckedIn;
				SuckedInPlayer01.Play ();
				suckedInRandPlayer = 1;
			}
		} else if(suckedInRandPlayer == 1) {
			if (suckedIn != null && audioEnabled == true) {
				SuckedInPlayer02.pitch = suckedInRandPitch;
				SuckedInPlayer02.volume = 0.8f * SaveManager.audioVolume;
				SuckedInPlayer02.Stop ();
				SuckedInPlayer02.clip = suckedIn;
				SuckedInPlayer02.Play ();
				suckedInRandPlayer = 2;
			}
		} else if (suckedInRandPlayer == 2){
			if (suckedIn != null && audioEnabled == true) {
				SuckedInPlayer03.pitch = suckedInRandPitch;
				SuckedInPlayer03.volume = 0.8f * SaveManager.audioVolume;
				SuckedInPlayer03.Stop ();
				SuckedInPlayer03.clip = suckedIn;
				SuckedInPlayer03.Play ();
				suckedInRandPlayer = 0;
			}
		}
	}

	public void PlayShrinkPop(){
		if (shrinkPop != null && audioEnabled == true) {
			ShrinkPopPlayer.Stop ();
			ShrinkPopPlayer.clip = shrinkPop;
			ShrinkPopPlayer.Play ();
		}
	}

	/// <summary>
	/// Expand and contract share ExpandContractPlayer, so each cuts the other off. They differ only
	/// in clip and pitch: 1.4 here, 0.75 in PlayContract.
	/// </summary>
	public void PlayExpand(){
		if (expand != null && audioEnabled == true) {
			ExpandContractPlayer.Stop ();
			ExpandContractPlayer.clip = expand;
			ExpandContractPlayer.volume = 0.55f * SaveManager.audioVolume;
			ExpandContractPlayer.pitch = 1.4f;
			ExpandContractPlayer.Play ();
		}
	}

	public void PlayContract(){
		if (contract != null && audioEnabled == true) {
			ExpandContractPlayer.Stop ();
			ExpandContractPlayer.clip = contract;
			ExpandContractPlayer.volume = 0.55f * SaveManager.audioVolume;
			ExpandContractPlayer.pitch = 0.75f;
			ExpandContractPlayer.Play ();
		}
	}

	/// <summary>
	/// The clip is assigned even when music is off; only Play depends on musicEnabled.
	/// </summary>
	public void CycleMusic1(){
		GameMusicPlayer.clip = music1;
		if (musicEnabled == true) {
			GameMusicPlayer.Play();
		}
	}
		
	/// <summary>
	/// Static, so any code can request a volume refresh. Update applies it on the next frame, once
	/// per request, because setVolumes clears it.
	/// </summary>
	public static bool setVol = false;

	// Update is called once per frame
	public void Update () {	
		// set volumes if so instructed;
		if (setVol == true) {
			setVolumes ();
		}
	}

	// set volumes for each SFX
	void setVolumes(){
		// Each effect source's volume is its SaveManager level times the global audioVolume; for
		// example, 0.8 × 0.5 = 0.4. Unlike the toggles, these lines have no null checks, so every
		// source listed must be assigned.
		buttonPlayer.volume = SaveManager.buttonPlayer * SaveManager.audioVolume;
		buttonPlayer2.volume = SaveManager.buttonPlayer2 * SaveManager.audioVolume;
		buttonPlayer3.volume = SaveManager.buttonPlayer3 * SaveManager.audioVolume;		
		FailPlayer.volume = SaveManager.failPlayer * SaveManager.audioVolume;
		EnemyExplodePlayer01.volume = SaveManager.enemyExplodePlayer01 * SaveManager.audioVolume;
		EnemyExplodePlayer02.volume = SaveManager.enemyExplodePlayer02 * SaveManager.audioVolume;
		EnemyExplodePlayer03.volume = SaveManager.enemyExplodePlayer03 * SaveManager.audioVolume;
		WhooshPlayer.volume = SaveManager.whooshPlayer * SaveManager.audioVolume;
		BingPlayer1.volume = SaveManager.bingPlayer1 * SaveManager.audioVolume;
		BingPlayer2.volume = SaveManager.bingPlayer2 * SaveManager.audioVolume;
		BingPlayer3.volume = SaveManager.bingPlayer3 * SaveManager.audioVolume;
		BongPlayer1.volume = SaveManager.bongPlayer1 * SaveManager.audioVolume;
		BongPlayer2.volume = SaveManager.bongPlayer2 * SaveManager.audioVolume;
		BongPlayer3.volume = SaveManager.bongPlayer3 * SaveManager.audioVolume;
		ShrinkPopPlayer.volume = SaveManager.shrinkPopPlayer * SaveManager.audioVolume;
		ExpandContractPlayer.volume = SaveManager.expandContractPlayer * SaveManager.audioVolume;
		ReversePlayer.volume = SaveManager.reversePlayer * SaveManager.audioVolume;
		SuckedInPlayer01.volume = SaveManager.suckedInPlayer01 * SaveManager.audioVolume;
		SuckedInPlayer02.volume = SaveManager.suckedInPlayer02 * SaveManager.audioVolume;
		SuckedInPlayer03.volume = SaveManager.suckedInPlayer03 * SaveManager.audioVolume;
		BuyPlayer.volume = SaveManager.buyPlayer * SaveManager.audioVolume;
		// Game music is scaled by musicVolume instead; musicPlayer's volume is not changed here.
		GameMusicPlayer.volume = SaveManager.gameMusicPlayer * SaveManager.musicVolume;
		// Cleared last, so the refresh runs once per request and not every frame.
		setVol = false;
	}
}
