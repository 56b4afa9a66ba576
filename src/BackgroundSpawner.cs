/*
 * Spawns a random background building every three seconds and, one and a half seconds later, a
 * random terrain piece, as long as the current level's controller is not paused. Update uses the
 * loaded level name to pick which controller to check. It restarts the three-second timer each
 * time it starts the SpawnTerrain coroutine, which makes both random choices. Scenes other than
 * level1 and level2 never spawn anything.
 */
using UnityEngine;
using System.Collections;

public class BackgroundSpawner : MonoBehaviour {
	
	public GameObject building1;
	public GameObject building2;
	public GameObject building3;
	public GameObject building4;
	public GameObject building5;
	public GameObject building6;
	public GameObject building7;
	public GameObject building8;
	public GameObject building9;
	public GameObject building10;
	public GameObject building11;
	public GameObject building12;
	public GameObject building13;
	public GameObject building14;
	public GameObject building15;
	public GameObject building16;
	private int rand;
	public GameObject T1;
	public GameObject T2;
	public GameObject T3;
	public GameObject T4;
	public GameObject T5;
	public GameObject T6;
	public GameObject T7;
	public GameObject T8;
	public GameObject T9;
	private int rand2;
	private float timePassed ;
	public GameController gameController;
	public GameController2 gameController2;

	void Start () {
		// The first spawn comes three seconds after the level loads, measured on the same
		// timeSinceLevelLoad clock that Update checks.
		timePassed = Time.timeSinceLevelLoad + 3f;
	}
	
	void Update () {
		if(Application.loadedLevelName == "level1"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				// While paused, the timer is not reset, so spawning resumes on the first unpaused
				// frame.
				if(!gameController.pausedGame)
				{
					StartCoroutine(SpawnTerrain());
					timePassed = Time.timeSinceLevelLoad + 3f;
				}
			}
		}
		else if(Application.loadedLevelName == "level2"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				if(!gameController2.pausedGame)
				{
					StartCoroutine (SpawnTerrain());
					timePassed=Time.timeSinceLevelLoad+3f;
				}
			}
		}
	}
	IEnumerator SpawnTerrain() {
		// The integer Random.Range excludes its upper bound, so rand runs from 1 to 64 and each of
		// the sixteen buildings owns four values, a one-in-sixteen chance each; for example, rand
		// 10 falls in 9–12 and spawns building3.
		rand = Random.Range (1, 65);
		
		if (rand >=1 && rand <=4) {
			// Instantiate without a position places each copy at the prefab's own stored position
			// and rotation.
			Instantiate (building1);
		}
		
		else if (rand >=5 && rand <= 8) {
			Instantiate (building2);
		}
		
		else if (rand >=9 && rand <= 12) {
			Instantiate (building3);
		}
		
		else if (rand >=13 && rand <= 16) {
			Instantiate (building4);
		}
		
		else if (rand >=17 && rand <= 20) {
			Instantiate (building5);
		}
		
		else if (rand >=21 && rand <= 24) {
			Instantiate (building6);
		}
		
		else if (rand >=25 && rand <= 28) {
			Instantiate (building7);
		}
		
		else if (rand >=29 && rand <= 32) {
			Instantiate (building8);
		}
		
		else if (rand >=33 && rand <= 36) {
			Instantiate (building9);
		}
		
		else if (rand >=37 && rand <= 40) {
			Instantiate (building10);
		}

		else if (rand >=41 && rand <= 44) {
			Instantiate (building11);
		}
		
		else if (rand >=45 && rand <= 48) {
			Instantiate (building12);
		}
		
		else if (rand >=49 && rand <= 52) {
			Instantiate (building13);
		}
		
		else if (rand >=53 && rand <= 56) {
			Instantiate (building14);
		}
		
		else if (rand >=57 && rand <= 60) {
			Instantiate (building15);
		}
		
		else if (rand >=61 && rand <= 64) {
			Instantiate (building16);
		}
		
		// The wait is half of the three-second timer, so the terrain piece appears midway between
		// building spawns.
		yield return new WaitForSeconds(1.5f);

		
		// rand2 runs from 1 to 36, giving each of the nine terrain prefabs four values, a
		// one-in-nine chance each.
		rand2 = Random.Range (1, 37);
		
		if (rand2 >=1 && rand2 <=4) {
			Instantiate (T1);
		}
		
		else if (rand2 >=5 && rand2 <= 8) {
			Instantiate (T2);
		}
		
		else if (rand2 >=9 && rand2 <= 12) {
			Instantiate (T3);
		}
		
		else if (rand2 >=13 && rand2 <= 16) {
			Instantiate (T4);
		}
		
		else if (rand2 >=17 && rand2 <= 20) {
			Instantiate (T5);
		}
		
		else if (rand2 >=21 && rand2 <= 24) {
			Instantiate (T6);
		}
		
		else if (rand2 >=25 && rand2 <= 28) {
			Instantiate (T7);
		}
		
		else if (rand2 >=29 && rand2 <= 32) {
			Instantiate (T8);
		}
		
		else if (rand2 >=33 && rand2 <= 36) {
			Instantiate (T9);
		}

	}
	}
