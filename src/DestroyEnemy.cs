/*
 * Handles the player's trigger contacts: enemies explode, are removed and cost one health,
 * powerups restore one, and checkpoints call the level-two controller's StopAtCheck. Health is
 * shown by five objects in healthArray. With playerHealth starting at 4, the lit objects are
 * always indices 0 through playerHealth.
 */
using UnityEngine;

public class DestroyEnemy : MonoBehaviour {
	public int playerHealth;
	public GameObject[] healthArray;
	public GameController gameController;
	public GameController2 gameController2;
	public GameObject[] explosions;
	public AudioSource healthSpawn;
	public AudioSource hitSound;

	void Start(){
		healthArray[0].SetActive(true);
		healthArray[1].SetActive(true);
		healthArray[2].SetActive(true);
		healthArray[3].SetActive(true);
		healthArray[4].SetActive(true);
	}
	void OnTriggerEnter2D(Collider2D other) {
		
		//destroy enemy
		if(other.tag == "Enemy") {
			// Picks explosion 0 to 3, so the explosions array needs four entries.
			int rand = Random.Range(0,4);
		Instantiate(explosions[rand], other.transform.position, transform.rotation) ;
			Destroy(other.gameObject);
			// Sound plays only when the SFX preference is 0, which is also the value returned when
			// the key was never set.
			if(PlayerPrefs.GetInt("SFX") == 0){
				hitSound.GetComponent<AudioSource>().Play();
			}
			DecreaseHealth();
		}
		//destroy powerup when touching it
		if(other.tag == "Powerup") {
			Destroy(other.gameObject);
			if(PlayerPrefs.GetInt("SFX") == 0){
				healthSpawn.GetComponent<AudioSource>().Play();
			}
			IncreaseHealth();
			

		}
		if(other.tag == "CheckPoint") {
		if(PlayerPrefs.GetInt("SFX") == 0){
							healthSpawn.GetComponent<AudioSource>().Play();
						}
						// This uses gameController2 whichever level is loaded.
						gameController2.StopAtCheck();
						Destroy(other.gameObject);
					}
	}
	
	void DecreaseHealth(){
		playerHealth=playerHealth-1;
		// Example: health 4 drops to 3 and hides object 4; at 0 it drops to -1, the game ends, and
		// object 0 is hidden below.
		if(playerHealth>=0){
			healthArray[playerHealth+1].SetActive(false);
		}
		if(playerHealth < 0) {
			if(Application.loadedLevelName == "level1"){
				gameController.gameOver = true;
			}
			else if(Application.loadedLevelName == "level2"){
				gameController2.gameOver = true;
			}
			healthArray[playerHealth+1].SetActive(false);
		}
	}
	
	void IncreaseHealth() {
		// Capped at 4, the last index of the five objects, so a powerup at full health only plays
		// its sound.
		if(playerHealth<4)
		{
			playerHealth=playerHealth+1;
			healthArray[playerHealth].SetActive(true);
			
		}
	}
}
