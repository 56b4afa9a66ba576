/*
 * Unlocks level entries from the stored Multiplier. Each threshold from 1.0 to 5.5, in steps of
 * 0.5, activates one more element of levels, so a Multiplier of 2.3 activates levels[0] to
 * levels[2].
 */
using UnityEngine;

public class OpenLevels : MonoBehaviour {

	public GameObject[] levels;

	// Use this for initialization
	void Start () {

		// levels needs ten elements once Multiplier reaches 5.5; below 1.0 nothing is activated.
		if (PlayerPrefs.GetFloat ("Multiplier") >= 1f) {
			levels[0].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 1.5) {
			levels[1].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 2f) {
			levels[2].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 2.5) {
			levels[3].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 3f) {
			levels[4].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 3.5) {
			levels[5].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 4f) {
			levels[6].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 4.5) {
			levels[7].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 5f) {
			levels[8].SetActive(true);
		}
		if (PlayerPrefs.GetFloat ("Multiplier") >= 5.5) {
			levels[9].SetActive(true);
		}
			
	}
	
	// Update is called once per frame
	void Update () {

	}
}
