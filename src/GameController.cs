/*
 * Runs an endless run in which spawning, scoring and speed all follow the clock. Start resets the
 * flags and reads the stored multiplier and sound setting. Two seconds later it starts two
 * coroutines that spawn bikes and power-ups in an upper and a bottom lane until gameOver is true.
 * Each unpaused frame, Update rebuilds the score from scaled time; UpdateScore saves it, keeps the
 * best and raises Time.timeScale in steps. Once gameOver is true, Update starts GameOver, which
 * clears the field and shows the final score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public GameObject Bike1;
	public GameObject Bike12;
	public GameObject Bike2;
	public GameObject Bike22;
	public GameObject powerUp1;
	public GameObject powerUp2;


	//Upper Lane
	public int bikeUpperLaneCount;
	public float spawnBikeUpperLaneWait;
	public float spawnBikeUpperLaneStart;
	public float spawnBikeUpperLaneWaveWait;

	//Bottom Lane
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

	private int positionRandom;
	private Vector3 spawnLimits;
	private Quaternion spawnRotationLimits = Quaternion.identity;

	public Text scoreText;
	public int score;
	public GameObject pauseMenu;
	public GameObject pauseButton;

	public GameObject gameOverMenu;
	public GameObject FBLevel;

	private float increaseDiff;
	public float gameSpeed;
	public bool oldRandomValue;
	public AudioSource carStartingSound;
	public GameObject[] multiplier;

	public float multiply;

	public float realtimeTime;
	public GameObject[] allEnemy;
	public GameObject[] allCheckPoint;
	public GameObject[] allPowerup;
	#region Custom Methods
	void Start(){
		// With an inspector value of 0, this becomes the real time two seconds after Start, so
		// later values of realtimeSinceStartup - realtimeTime count real seconds from then.
		realtimeTime = Time.realtimeSinceStartup - realtimeTime + 2f;

		gameOver = false;
		pausedGame = false;
		gameSpeed = Time.timeScale = 1f;

		pauseMenu.SetActive (false);
		gameOverMenu.SetActive (false);

		// An unset key reads as 0, which gives a score of 0 and no icon.
		multiply = PlayerPrefs.GetFloat ("Multiplier");
		MultiplierIcon ();

		score = 0;
		scoreText.text = score.ToString("n0");
		// Sound plays when the stored SFX value is 0, which is also what an unset key returns.
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			carStartingSound.GetComponent<AudioSource> ().Play ();
		}

		StartCoroutine (StartTheGame ());
	}

	IEnumerator StartTheGame(){
		yield return new WaitForSeconds (2);
		// Sets the first speed-up about two real seconds after spawning begins.
		increaseDiff = Time.realtimeSinceStartup - realtimeTime + 2f;
		StartCoroutine(SpawnEnemyBikeUpperLaneWave());
		StartCoroutine (SpawnEnemyBikeBottomLaneWave());
	}
	void Update(){
		 
		// GameOver sets pausedGame before its first yield, so only one GameOver coroutine is
		// started, and a paused game neither scores nor speeds up.
		if (gameOver && !pausedGame) {
			StartCoroutine (GameOver ());
		} else if(!pausedGame) {
			AddScore();
		}
	}
	public void AddScore (){
		// timeSinceLevelLoad is scaled time, so speed-ups also raise the scoring rate; after 10
		// scaled seconds with multiply 2 this gives 474.
		float runningScoreRaw = Time.timeSinceLevelLoad * 23.7f * multiply;
		score = Mathf.RoundToInt (runningScoreRaw);
		UpdateScore ();
	}

	void UpdateScore (){
		PlayerPrefs.SetInt ("RunningScore", score);
		scoreText.text = score.ToString ("n0");
		if (score > PlayerPrefs.GetInt ("Score1")) {
			PlayerPrefs.SetInt ("Score1", score);
		}
		// Below speed 2, each step adds 0.05 every two real seconds, so about twenty steps,
		// roughly 40 s, reach 2. After a step, increaseDiff lies ahead again, so the second block
		// cannot also fire in the same call.
		if (increaseDiff <= Time.realtimeSinceStartup - realtimeTime && gameSpeed < 2f) {
			gameSpeed += 0.05f;
			Time.timeScale = gameSpeed;
			increaseDiff = Time.realtimeSinceStartup - realtimeTime + 2f;
		}
		// From speed 2 upward the ramp slows to 0.01 every six real seconds, and it stops once
		// gameSpeed reaches 4.
		if (increaseDiff <= Time.realtimeSinceStartup - realtimeTime && gameSpeed < 4f) {
			gameSpeed += 0.01f;
			Time.timeScale = gameSpeed;
			increaseDiff = Time.realtimeSinceStartup - realtimeTime + 6f;
		}
	}


	/// <summary>
	/// Exact comparisons over half steps from 1 to 6 enable index (multiply - 1) * 2; for example,
	/// 2.5 shows index 3. Any other value shows no icon, and multiplier needs eleven entries.
	/// </summary>
	void MultiplierIcon(){
		if (multiply == 1) {
			multiplier [0].SetActive (true);
		} else if (multiply == 1.5) {
			multiplier [1].SetActive (true);
		} else if (multiply == 2) {
			multiplier [2].SetActive (true);
		} else if (multiply == 2.5) {
			multiplier [3].SetActive (true);
		} else if (multiply == 3) {
			multiplier [4].SetActive (true);
		} else if (multiply == 3.5) {
			multiplier [5].SetActive (true);
		} else if (multiply == 4) {
			multiplier [6].SetActive (true);
		} else if (multiply == 4.5) {
			multiplier [7].SetActive (true);
		} else if (multiply == 5) {
			multiplier [8].SetActive (true);
		} else if (multiply == 5.5) {
			multiplier [9].SetActive (true);
		} else if (multiply == 6) {
			multiplier [10].SetActive (true);
		}
	}

	IEnumerator StartGame () {
		Time.timeScale = 0f;
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1f;
	}
	#region Spawn Bikes
	//Spawn Enemy Delay
	IEnumerator SpawnEnemyBikeUpperLaneWave () {
		yield return new WaitForSeconds (spawnBikeUpperLaneStart);
		// gameOver is checked only before each wave, so a wave already under way still spawns all
		// its slots.
		while (!gameOver) {
			for (int x = 0; x < bikeUpperLaneCount; x++) {
				// Draws 1 to 10. A 7 (one in ten) allows positions 1 to 8, including power-ups 7
				// and 8. A 3 or 9 allows 1 to 6, including the double spawns 5 and 6. Anything
				// else allows only the single bikes 1 to 4, since Random.Range excludes its upper
				// int bound.
				int powerRandom = Random.Range(1, 11);
				if(powerRandom == 7){
					positionRandom = Random.Range (1,9);
				} else if(powerRandom == 3 || powerRandom ==9){
					positionRandom = Random.Range (1,7);
				} else {
					positionRandom = Random.Range (1,5);
				}

				SpawnLimits (positionRandom);

				yield return new WaitForSeconds (spawnBikeUpperLaneWait);
			}
			yield return new WaitForSeconds (spawnBikeUpperLaneWaveWait);
		}
	}
	//Spawn Enemy Delay
	IEnumerator SpawnEnemyBikeBottomLaneWave () {
		yield return new WaitForSeconds (spawnBikeBottomLaneStart);
		while (!gameOver) {
			for (int x = 0; x < bikeBottomLaneCount; x++) {
				// Same odds as the upper lane, shifted by eight: 9 to 12 are single bikes, 13 and
				// 14 are doubles, and 15 and 16 are power-ups.
				int powerRandom = Random.Range(1, 11);
				if(powerRandom == 7){
					positionRandom = Random.Range (9,17);
				} else if(powerRandom == 3 || powerRandom ==9){
					positionRandom = Random.Range (9,15);
				} else {
					positionRandom = Random.Range (9,13);
				}

				SpawnLimits (positionRandom);

				yield return new WaitForSeconds (spawnBikeBottomLaneWait);
			}
			yield return new WaitForSeconds (spawnBikeBottomLaneWaveWait);
		}
	}
	void SpawnLimits (int randPos){
		// Double spawns alternate with empty slots. While oldRandomValue is false, a double is
		// swapped for 20, which matches no branch and spawns nothing, and the flag is set. The
		// next double then spawns its pair, so drawing 5 and then 13 gives nothing followed by a
		// Bike12 and Bike22 pair.
		if (randPos == 5 || randPos == 6 || randPos == 13 || randPos == 14) {
			if (!oldRandomValue) {
				randPos = 20;
				oldRandomValue = true;
			}
		}

		// Every spawn appears at x = 10 with the identity rotation. Positions 1 to 8 use heights
		// from -0.7 to 1.23 and positions 9 to 16 use heights from -3 to -1.27, and the lower rows
		// also have lower z.
		if (randPos == 1) {
			spawnLimits = new Vector3 (10f, 0.9f, 0f);
			Instantiate (Bike1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 2){
			spawnLimits = new Vector3 (10f, -0.6f, -0.2f);
			Instantiate (Bike1, spawnLimits, spawnRotationLimits);
		} else if (randPos == 3){
			spawnLimits = new Vector3 (10f, 1.23f, 0f);
			Instantiate (Bike2, spawnLimits, spawnRotationLimits);
		}else if (randPos == 4){
			spawnLimits = new Vector3 (10f, -0.27f, -0.2f);
			Instantiate (Bike2, spawnLimits, spawnRotationLimits);
		}else if (randPos == 5){
			spawnLimits = new Vector3 (10f, 0.9f, 0f);
			Instantiate (Bike1, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, -0.27f, -0.2f);
			Instantiate (Bike2, spawnLimits, spawnRotationLimits);
		}else if (randPos == 6){
			spawnLimits = new Vector3 (10f, -0.6f, -0.2f);
			Instantiate (Bike1, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, 1.23f, 0f);
			Instantiate (Bike2, spawnLimits, spawnRotationLimits);
		}else if (randPos == 7){
			spawnLimits = new Vector3 (10f, 0.75f, 0f);
			Instantiate (powerUp1, spawnLimits, spawnRotationLimits);
		}else if (randPos == 8){
			spawnLimits = new Vector3 (10f, -0.7f, -0.2f);
			Instantiate (powerUp1, spawnLimits, spawnRotationLimits);
		}else if (randPos == 9){
			spawnLimits = new Vector3 (10f, -1.6f, -0.4f);
			Instantiate (Bike12, spawnLimits, spawnRotationLimits);
		} else if (randPos == 10){
			spawnLimits = new Vector3 (10f, -3f, -0.6f);
			Instantiate (Bike12, spawnLimits, spawnRotationLimits);
		} else if (randPos == 11){
			spawnLimits = new Vector3 (10f, -1.27f, -0.4f);
			Instantiate (Bike22, spawnLimits, spawnRotationLimits);
		}else if (randPos == 12){
			spawnLimits = new Vector3 (10f, -2.67f, -0.6f);
			Instantiate (Bike22, spawnLimits, spawnRotationLimits);
		}else if (randPos == 13){
			spawnLimits = new Vector3 (10f, -1.6f, -0.4f);
			Instantiate (Bike12, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, -2.67f, -0.6f);
			Instantiate (Bike22, spawnLimits, spawnRotationLimits);
		}else if (randPos == 14){
			spawnLimits = new Vector3 (10f, -1.27f, -0.4f);
			Instantiate (Bike22, spawnLimits, spawnRotationLimits);
			spawnLimits = new Vector3 (10f, -3f, -0.6f);
			Instantiate (Bike12, spawnLimits, spawnRotationLimits);
		}else if (randPos == 15){
			spawnLimits = new Vector3 (10f, -1.75f, -0.4f);
			Instantiate (powerUp2, spawnLimits, spawnRotationLimits);
		}else if (randPos == 16){
			spawnLimits = new Vector3 (10f, -3f, -0.6f);
			Instantiate (powerUp2, spawnLimits, spawnRotationLimits);
		}

		// A replaced value is now 20, so the flag stays set after a skipped double and is cleared
		// only after a double actually spawns.
		if (randPos == 5 || randPos == 6 || randPos == 13 || randPos == 14) {	
			oldRandomValue = false;
		}
	}	
	#endregion
	public void PausedGame(){
		// Setting pausedGame stops Update from adding score and ramping speed while the menu is
		// open.
		pausedGame = true;
		Time.timeScale = 0f;
		pauseMenu.SetActive (true);
		// FB.IsLoggedIn comes from the Facebook SDK; when signed in, the FBLevel1 component on
		// FBLevel gets SetScore.
		if (FB.IsLoggedIn) {
			FBLevel.GetComponent<FBLevel1> ().SetScore ();
			 
		}
	}
	public void OnApplicationPause(){
		// A run that has ended stays as it is.
		if (!gameOver) {
			PausedGame ();
		}
	}
	public void ResumedGame(){
		pauseMenu.SetActive (false);
		pausedGame = false;
		// Restores gameSpeed rather than 1, so the ramp resumes where it stopped.
		Time.timeScale = gameSpeed;

	}
	public void RestartGame(){
		// Time.timeScale is global and persists across a scene load, so it is reset before loading
		// to keep a pause or speed-up from carrying over.
		gameSpeed = 1f;
		Time.timeScale = 1f;
		Application.LoadLevel ("level1");
	}
	public void LoadMain(){
		gameSpeed = 1f;
		Time.timeScale = 1f;
		Application.LoadLevel ("Ad");
	}
	public void QuitGame(){
		Application.Quit ();
	}

	IEnumerator GameOver(){
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			GetComponent<AudioSource> ().Play ();
		}
		Instantiate (playerExplosion, player.transform.position, Quaternion.identity);
		Destroy (playerObject);
		DestroyAll();
		pausedGame = true;
		pauseButton.SetActive (false);
		// This wait is in scaled time, so at speed 2 it lasts about 0.9 real seconds; the scene
		// keeps running during it and is frozen only afterwards.
		yield return new WaitForSeconds (1.8f);
		Time.timeScale = 0f;
		gameOverMenu.SetActive (true);
		gameOverScore.GetComponent<Text> ().text = scoreText.text;



	}
	public void DestroyAll(){
		// Matches objects by tag at call time, and the results stay in the public arrays.
		allEnemy = GameObject.FindGameObjectsWithTag ("Enemy");
		allCheckPoint = GameObject.FindGameObjectsWithTag ("CheckPoint");
		allPowerup = GameObject.FindGameObjectsWithTag ("Powerup");
		foreach (GameObject Enemy in allEnemy)
			Destroy (Enemy);
		foreach (GameObject CheckPoint in allCheckPoint)
			Destroy (CheckPoint);
		foreach (GameObject Powerup in allPowerup)
			Destroy (Powerup);
	}

	#endregion
}
