/*
 * Spawns one random bush prefab every 12.5 seconds, the first after five seconds, while the
 * current level's controller is not paused; the loaded level name decides which controller is
 * checked.
 */
using UnityEngine;

public class BushesSpawner : MonoBehaviour {

	public GameObject B1;
	public GameObject B2;
	public GameObject B3;
	public GameObject B4;
	public GameObject B5;
	
	private int rand;
	
	private float timePassed ;
	public GameController gameController;
	public GameController2 gameController2;

	// Use this for initialization
	void Start () {
		timePassed = Time.timeSinceLevelLoad + 5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "level1"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				if(!gameController.pausedGame){
					SpawnTerrain();
					timePassed = Time.timeSinceLevelLoad + 12.5f;
				}
			}
		}
		else if(Application.loadedLevelName == "level2"){
			if(timePassed <=  Time.timeSinceLevelLoad)
			{
				if(!gameController2.pausedGame){
					SpawnTerrain();
					timePassed=Time.timeSinceLevelLoad+12.5f;
				}
			}
		}
	}
	void SpawnTerrain() {

		// rand runs from 1 to 13, so B1, B2 and B3 each get three values (3/13) and B4 and B5 two
		// each (2/13); for example, rand 11 spawns B4.
		rand = Random.Range (1, 14);
		
		if (rand >=1 && rand <=3) {
			Instantiate (B1);
		}
		
		else if (rand >=4 && rand <= 6) {
			Instantiate (B2);
		}
		
		else if (rand >=7 && rand <= 9) {
			Instantiate (B3);
		}
		
		else if (rand >=10 && rand <= 11) {
			Instantiate (B4);
		}
		
		else if (rand >=12 && rand <= 13) {
			Instantiate (B5);
		}
		
	}
}
