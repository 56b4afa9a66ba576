/*
 * Plays this object's AudioSource only when the SFX setting is on, which is stored as 0.
 */
using UnityEngine;

public class SFXControl : MonoBehaviour
{


	public void CheckSound ()
	{
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			GetComponent<AudioSource>().Play ();
		}
	}
}
