/*
 * Hides every character object, then activates index 0 or 1 at random, so the array needs at least
 * two entries.
 */
using UnityEngine;

public class BicycleChange : MonoBehaviour {
	public GameObject[] character;
	private int rand;

	// Use this for initialization
	void Start () {
		for(int x=0;x<character.Length;x++){
			character[x].SetActive(false);
		}
		rand=Random.Range(0,2);
		CharacterChooser();
	}

	void CharacterChooser(){
		character[rand].SetActive(true);
	}
}
