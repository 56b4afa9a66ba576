/*
 * Saves the Inspector-set time values to PlayerPrefs and then opens level2, where they can be read
 * back.
 */
using UnityEngine;

public class AirportLevels : MonoBehaviour {

    public float levelTime;
    public float playerTime;
    public float multiplyFinish;

    public void LoadAirport()
    {
        // The values are written before LoadLevel so they already exist when level2's scripts
        // start.
        PlayerPrefs.SetFloat("timeRemainig", levelTime);
        PlayerPrefs.SetFloat("gameTime", playerTime);
        PlayerPrefs.SetFloat("MultiplyFinish", multiplyFinish);
        Application.LoadLevel("level2");
    }

	// Update is called once per frame
	void Update () {
	
	}
}
