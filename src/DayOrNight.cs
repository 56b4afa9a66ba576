/*
 * Alternates the scene between the day and night objects, switching car lights on with night.
 * Random.Range(3,9) yields a whole number from 3 to 8, so the first switch comes 90 to 240 seconds
 * after load. Later periods are rand times 10, so 30 to 80 seconds, and rand is redrawn on each
 * switch before the timer is restarted with it.
 */
using UnityEngine;

public class DayOrNight : MonoBehaviour {

	private float timePassed ;

	public GameObject dayTime;
	public GameObject nightTime;
	public GameObject carLights;
	public GameController gameController;
	public GameController2 gameController2;
	public float rand;


	void Start () {
		rand = Random.Range(3,9);
		timePassed = Time.timeSinceLevelLoad + rand*30f;

		dayTime.SetActive(true);
		nightTime.SetActive(false);
		carLights.SetActive(false);

	}
	void Update () {
		if(Application.loadedLevelName == "level1"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				// When the game is over or paused, the switch is skipped but the timer still
				// restarts, so the change waits a full period instead of happening on resume.
				if(!gameController.gameOver && !gameController.pausedGame)
				{
					ChangeMode();
				}
				timePassed = Time.timeSinceLevelLoad + rand*10f;
			}
		}
		else if(Application.loadedLevelName == "level2"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				if(!gameController2.gameOver && !gameController2.pausedGame)
				{
					ChangeMode();
				}
				timePassed = Time.timeSinceLevelLoad + rand*10f;
			}
		}
	}
	void ChangeMode(){
		if(dayTime.activeSelf){
			dayTime.SetActive(false);
			nightTime.SetActive(true);
			carLights.SetActive(true);
			rand = Random.Range(3,9);

		}
		else if(nightTime.activeSelf){
			dayTime.SetActive(true);
			nightTime.SetActive(false);
			carLights.SetActive(false);
			rand = Random.Range(3,9);
		}
	}

}
