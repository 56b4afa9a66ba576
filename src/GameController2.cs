/*
 * Runs one timed round. After a two-second start delay, two coroutines spawn hazards and pickups
 * into the upper and lower lane pairs. Meanwhile Update advances a real-time clock, raises
 * Time.timeScale in steps, and watches for crash, time-penalty and finish conditions. Elapsed time
 * is always Time.realtimeSinceStartup minus realtimeTime, so it ignores timeScale and stands still
 * while the pause menu is open, whereas every WaitForSeconds here is scaled and speeds up or
 * freezes with gameSpeed. The gameOver, pausedGame and finishGame flags are shared by Update and
 * the coroutines, and they make each ending coroutine start once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController2 : MonoBehaviour
{



	public GameObject Lane1;
	public GameObject Lane2;
	public GameObject powerUp1;
	public GameObject powerUp2;
	public int bikeUpperLaneCount;
	public float spawnBikeUpperLaneWait;
	public float spawnBikeUpperLaneStart;
	public float spawnBikeUpperLaneWaveWait;
	public int bikeBottomLaneCount;
	public float spawnBikeBottomLaneWait;
	public float spawnBikeBottomLaneStart;
	public float spawnBikeBottomLaneWaveWait;

	public bool gameOver;
	public bool pausedGame;
	public GameObject playerExplosion;
	public PlayerController player;
	public GameObject playerObject;
	public GameObject gameOverScore;

	public bool finishGame;
	public GameObject playerFinish;
	public GameObject finishAirplane;

	/// <summary>
	/// Both spawn coroutines write this field, and each passes it straight to SpawnLimits in the
	/// same step.
	/// </summary>
	private int positionRandom;
	private Vector3 spawnLimits;
	private Quaternion spawnRotationLimits = Quaternion.identity;

	public Text requiredTimeText;
	public Text remainingTimeText;
	public GameObject secondsImage;
	public float timeRemaining;
	public float gameTime;

	public GameObject pauseMenu;
	public GameObject pauseButton;
	public GameObject gameOverMenu;
	public GameObject finishMenu;

	/// <summary>
	/// This is the elapsed real time at which UpdateTime may next raise gameSpeed.
	/// </summary>
	private float increaseDiff;
	public float gameSpeed;
	/// <summary>
	/// Both lanes share this flag. It toggles so that only every second draw of 3 or 8 spawns a
	/// double row (see SpawnLimits).
	/// </summary>
	public bool oldRandomValue;
	/// <summary>
	/// While AtCheck is set, timeScale is 0 and timeCheck holds the elapsed time at which Update
	/// resumes play.
	/// </summary>
	public bool AtCheck;
	public float timeCheck;
	public float realtimeTime;

	public AudioSource carStartingSound;

	public GameObject[] allEnemy;
	public GameObject[] allCheckPoint;
	public GameObject[] allPowerup;

	// Use this for initialization
	void Start ()
	{
		realtimeTime = Time.realtimeSinceStartup;
		gameOver = false;
		pausedGame = false;
		finishGame = false;
		Time.timeScale = gameSpeed = 1.0f;
		// No speed step comes before StartTheGame sets the schedule.
		increaseDiff = Mathf.Infinity;
		pauseMenu.SetActive (false);
		gameOverMenu.SetActive (false);

		// PlayerPrefs returns 0 for a missing key, so without stored values both clocks start at
		// or below zero; timeRemaining is also shortened by one second.
		timeRemaining = PlayerPrefs.GetFloat ("timeRemainig") - 1f;
		gameTime = PlayerPrefs.GetFloat ("gameTime");
		requiredTimeText.text = timeRemaining.ToString ("n1");
		remainingTimeText.text = gameTime.ToString ("n1");

		if (PlayerPrefs.GetInt ("SFX") == 0) {
			carStartingSound.GetComponent<AudioSource> ().Play ();
		}


		StartCoroutine (StartTheGame ());
	}

	IEnumerator StartTheGame ()
	{
		yield return new WaitForSeconds (2f);
		// The first speed increase comes two seconds of real elapsed time after this point.
		increaseDiff = Time.realtimeSinceStartup - realtimeTime + 2.0f;
		StartCoroutine (SpawnEnemyBikeUpperLaneWave ());
		StartCoroutine (SpawnEnemyBikeBottomLaneWave ());
	}

	void Update ()
	{
		// GameOver sets pausedGame at once, so this branch starts it only one time. While the game
		// is paused or finished, the clock texts stop updating.
		if (gameOver == true && pausedGame == false && finishGame == false) {
			StartCoroutine (GameOver ());
		} else if (pausedGame == false && finishGame == false) {
			UpdateTime ();
		} else if (gameOver == false && finishGame == false) {
			// While paused, realtimeTime moves on with real time, so the elapsed time stands still.
			realtimeTime += Time.unscaledDeltaTime;
		}

		// gameTime only falls, by two seconds per checkpoint stop, so once it reaches
		// timeRemaining the round ends through GameOver2, with no explosion.
		if (gameTime <= timeRemaining && gameOver == false) {
			StartCoroutine (GameOver2 ());
		}

		// The round finishes when real elapsed time reaches timeRemaining. FinishGame sets
		// finishGame before its first yield, so it starts only once.
		if (Time.realtimeSinceStartup - realtimeTime >= timeRemaining && finishGame == false) {
			StartCoroutine (FinishGame ());
		}

		// After the two-second checkpoint stop, this restores the current speed and takes two
		// seconds off gameTime.
		if (AtCheck == true && timeCheck < Time.realtimeSinceStartup - realtimeTime) {
			Time.timeScale = gameSpeed;
			AtCheck = false;
			gameTime -= 2f;
		}
	}

	private void UpdateTime ()
	{
		requiredTimeText.text = (timeRemaining - (Time.realtimeSinceStartup - realtimeTime)).ToString ("n1");
		remainingTimeText.text = (gameTime - (Time.realtimeSinceStartup - realtimeTime)).ToString ("n1");

		// Below a speed of 2, the speed rises 0.05 every half second; above it, 0.02 every second,
		// up to 4. From 1.0 that is about 20 steps (10 s) to reach 2, then about 100 more (100 s)
		// to reach 4. Once the first branch fires, increaseDiff lies in the future, so the second
		// branch cannot fire in the same frame. During a checkpoint stop the step is skipped but
		// the schedule still moves on.
		if (increaseDiff <= Time.realtimeSinceStartup - realtimeTime && (gameSpeed < 2f)) {
			if (AtCheck == false) {
				gameSpeed = gameSpeed + 0.05f;
				Time.timeScale = gameSpeed;
			}

			increaseDiff = Time.realtimeSinceStartup - realtimeTime + 0.5f;
		}

		if (increaseDiff <= Time.realtimeSinceStartup - realtimeTime && (gameSpeed < 4f)) {
			if (AtCheck == false) {
				gameSpeed = gameSpeed + 0.02f;
				Time.timeScale = gameSpeed;
			}
			increaseDiff = Time.realtimeSinceStartup - realtimeTime + 1.0f;
		}
	}

	/// <summary>
	/// Each wave spawns bikeUpperLaneCount items spawnBikeUpperLaneWait apart, then waits
	/// spawnBikeUpperLaneWaveWait. The end flags are checked at the top of each wave; within a wave
	/// only finishGame stops it early.
	/// </summary>
	IEnumerator SpawnEnemyBikeUpperLaneWave ()
	{
		yield return new WaitForSeconds (spawnBikeUpperLaneStart);
		while (gameOver == false && finishGame == false) {
			for (int i = 0; i < bikeUpperLaneCount; i++) {
				if (finishGame == true) {
					break;
				}
				// Integer Random.Range excludes the maximum, so powerRandom is 1..10. Values 2 or
				// 7 (20%) choose positions 1..5, 3 or 9 (20%) choose 1..4, and the rest choose
				// 1..2. That makes pickups (4, 5) and the double row (3) the rarer results.
				int powerRandom = Random.Range (1, 11);
				if (powerRandom == 7 || powerRandom == 2) {
					positionRandom = Random.Range (1, 6);
				} else if (powerRandom == 3 || powerRandom == 9) {
					positionRandom = Random.Range (1, 5);
				} else {
					positionRandom = Random.Range (1, 3);
				}
				SpawnLimits (positionRandom);
				yield return new WaitForSeconds (spawnBikeUpperLaneWait);
			}
			yield return new WaitForSeconds (spawnBikeUpperLaneWaveWait);
		}
	}

	IEnumerator SpawnEnemyBikeBottomLaneWave ()
	{
		yield return new WaitForSeconds (spawnBikeBottomLaneStart);
		while (gameOver == false && finishGame == false) {
			for (int i = 0; i < bikeBottomLaneCount; i++) {
				if (finishGame == true) {
					break;
				}
				// This is the lower-lane counterpart. Here 5 or 7 choose positions 6..10, 3 or 9
				// choose 6..8, and the rest choose 6..7.
				int powerRandom = Random.Range (1, 11);
				if (powerRandom == 7 || powerRandom == 5) {
					positionRandom = Random.Range (6, 11);
				} else if (powerRandom == 3 || powerRandom == 9) {
					positionRandom = Random.Range (6, 9);
				} else {
					positionRandom = Random.Range (6, 8);
				}
				SpawnLimits (positionRandom);
				yield return new WaitForSeconds (spawnBikeBottomLaneWait);
			}
			yield return new WaitForSeconds (spawnBikeBottomLaneWaveWait);
		}
	}

	/// <summary>
	/// Maps a position code to a prefab and a spawn point at x = 10. Codes 1 and 2 spawn a single
	/// upper vehicle, 4 and 5 an upper pickup, 6 and 7 a lower vehicle, and 9 and 10 a lower
	/// pickup. Codes 3 and 8 spawn a vehicle in both rows of their lane pair.
	/// </summary>
	void SpawnLimits (int randPos)
	{
		// When oldRandomValue is false, a 3 or 8 becomes 20, which matches no branch, spawns
		// nothing and sets the flag. The next 3 or 8 from either lane then spawns and clears the
		// flag, so doubles alternate with gaps.
		if (randPos == 3 || randPos == 8) {
			if (oldRandomValue == false) {
				randPos = 20;
				oldRandomValue = true;
			}
		}

		if (randPos == 1) {
			spawnLimits = new Vector3 (10f, 0.83f, 0);
			Instantiate (Lane1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 2) {
			spawnLimits = new Vector3 (10f, -0.53f, -0.2f);
			Instantiate (Lane1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 4) {
			spawnLimits = new Vector3 (10f, 0f, 0f);
			Instantiate (powerUp1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 5) {
			spawnLimits = new Vector3 (10f, -1.3f, -0.2f);
			Instantiate (powerUp1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 6) {
			spawnLimits = new Vector3 (10f, -1.6f, -0.4f);
			Instantiate (Lane2, spawnLimits, spawnRotationLimits);
		} else if (randPos == 7) {
			spawnLimits = new Vector3 (10f, -2.8f, -0.6f);
			Instantiate (Lane2, spawnLimits, spawnRotationLimits);
		} else if (randPos == 9) {
			spawnLimits = new Vector3 (10f, -2.25f, -0.4f);
			Instantiate (powerUp2, spawnLimits, spawnRotationLimits);
		} else if (randPos == 10) {
			spawnLimits = new Vector3 (10f, -3.55f, -0.6f);
			Instantiate (powerUp2, spawnLimits, spawnRotationLimits);
		} else if (randPos == 3) {
			spawnLimits = new Vector3 (10f, 0.83f, 0);
			Instantiate (Lane1, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, -0.53f, -0.2f);
			Instantiate (Lane1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 8) {
			spawnLimits = new Vector3 (10f, -1.6f, -0.4f);
			Instantiate (Lane2, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, -2.8f, -0.6f);
			Instantiate (Lane2, spawnLimits, spawnRotationLimits);
		}

		if (randPos == 3 || randPos == 8) {
			oldRandomValue = false;
		}
	}

	/// <summary>
	/// Freezes play for two real seconds; Update lifts the freeze and applies the time penalty.
	/// </summary>
	public void StopAtCheck ()
	{
		Time.timeScale = 0;
		AtCheck = true;
		timeCheck = Time.realtimeSinceStartup - realtimeTime + 2.0f;
	}

	public void PausedGame ()
	{
		pausedGame = true;
		Time.timeScale = 0f;
		pauseMenu.SetActive (true);

	}

	public void OnApplicationPause ()
	{
		// A round that has ended stays as it is.
		if (gameOver == false && finishGame == false) {
			PausedGame ();
		}
	}

	public void ResumedGame ()
	{
		pauseMenu.SetActive (false);
		pausedGame = false;
		// Resumes at the ramped speed rather than at 1; during a checkpoint stop, Update does that
		// when the stop ends.
		if (AtCheck == false) {
			Time.timeScale = gameSpeed;
		}
	}

	public void RestartGame ()
	{
		gameSpeed = 1f;
		// Time.timeScale is global and survives scene loads, so it is reset before leaving.
		Time.timeScale = 1f;
		Application.LoadLevel ("level2");
	}

	public void LoadMain ()
	{
		gameSpeed = 1f;
		Time.timeScale = 1f;
		Application.LoadLevel ("Ad");
	}

	public void LoadLevels ()
	{
		gameSpeed = 1f;
		Time.timeScale = 1f;
		Application.LoadLevel ("airportlevels");
	}

	public void QuitGame ()
	{
		Application.Quit ();
	}

	IEnumerator GameOver ()
	{
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			GetComponent<AudioSource>().Play ();
		}
		gameOver = true;
		Instantiate (playerExplosion, player.transform.position, Quaternion.identity);
		Destroy (playerObject);
		DestroyAll ();
		// Setting pausedGame stops Update from starting this coroutine again and halts UpdateTime.
		pausedGame = true;
		pauseButton.SetActive (false);
		// This is a scaled wait, so the explosion plays out before time is frozen and the menu
		// shown.
		yield return new WaitForSeconds (1.8f);
		Time.timeScale = 0f;
		gameOverMenu.SetActive (true);
		gameOverScore.GetComponent<Text> ().text = "ﺓﻭﺮﻜﻟﺍ ﻚﻴﻠﻋ ﺖﺣﺍﺭ";
	}

	/// <summary>
	/// Follows the same sequence as GameOver, but keeps the player object and spawns no explosion.
	/// </summary>
	IEnumerator GameOver2 ()
	{
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			GetComponent<AudioSource>().Play ();
		}
		gameOver = true;
		DestroyAll ();
		pausedGame = true;
		pauseButton.SetActive (false);
		yield return new WaitForSeconds (1.8f);
		Time.timeScale = 0f;
		gameOverMenu.SetActive (true);
		gameOverScore.GetComponent<Text> ().text = "ﺓﻭﺮﻜﻟﺍ ﻚﻴﻠﻋ ﺖﺣﺍﺭ";

	}

	/// <summary>
	/// Finds every object tagged Enemy, CheckPoint or Powerup and destroys it. The arrays stay in
	/// the public fields until the next call.
	/// </summary>
	public void DestroyAll ()
	{
		allEnemy = GameObject.FindGameObjectsWithTag ("Enemy");
		allCheckPoint = GameObject.FindGameObjectsWithTag ("CheckPoint");
		allPowerup = GameObject.FindGameObjectsWithTag ("Powerup");
		
		foreach (GameObject enemy in allEnemy)
			GameObject.Destroy (enemy);
		
		foreach (GameObject check in allCheckPoint)
			GameObject.Destroy (check);

		foreach (GameObject powerup in allPowerup)
			GameObject.Destroy (powerup);
	}

	IEnumerator FinishGame ()
	{
		// Hazards are cleared and finishGame is set before the first yield, so the spawners stop
		// and Update starts this only once.
		DestroyAll ();
		finishGame = true;
		remainingTimeText.text = string.Empty;
		requiredTimeText.text = string.Empty;
		secondsImage.SetActive (false);
		yield return new WaitForSeconds (5f);
		Instantiate (playerFinish);
		Instantiate (finishAirplane);
		// Multiplier only ever rises, because MultiplyFinish is copied in only when it is larger.
		// OpenLevels reads Multiplier to unlock levels.
		if (PlayerPrefs.GetFloat ("MultiplyFinish") > PlayerPrefs.GetFloat ("Multiplier")) {
			PlayerPrefs.SetFloat ("Multiplier", PlayerPrefs.GetFloat ("MultiplyFinish"));
		}
		pausedGame = true;
		yield return new WaitForSeconds (10f);
		// After ten scaled seconds of finish sequence, time is frozen and the finish menu shown.
		Time.timeScale = 0f;
		finishMenu.SetActive (true);
	}
}
