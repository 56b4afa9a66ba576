/*
 * Backs the sound settings menu. The SFX and Music keys hold 0 for on and 1 for muted, so a
 * missing key counts as on. Each button pair shows the enabled or disabled icon to match. Start
 * also sets Multiplier to 1.0 when it is zero or unset, which is the threshold OpenLevels uses for
 * the first level.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	public GameObject SFXButtonEnabled;
	public GameObject SFXButtonDisabled;

	public GameObject MusicButtonEnabled;
	public GameObject MusicButtonDisabled;


	void Start () {
		if (PlayerPrefs.GetInt ("SFX") == 0) {
			SFXButtonEnabled.SetActive(true);
			SFXButtonDisabled.SetActive(false);
		} else {
			SFXButtonEnabled.SetActive(false);
			SFXButtonDisabled.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicButtonEnabled.SetActive(true);
			MusicButtonDisabled.SetActive(false);
		} else {
			MusicButtonEnabled.SetActive(false);
			MusicButtonDisabled.SetActive(true);
		}
		// An unset key reads as 0, so the first run lands here.
		if (PlayerPrefs.GetFloat ("Multiplier") <= 0.0f) {
			PlayerPrefs.SetFloat ("Multiplier", 1.0f);
		}
	}

	public void MuteSFX () {
		PlayerPrefs.SetInt ("SFX", 1);
		SFXButtonEnabled.SetActive (false);
		SFXButtonDisabled.SetActive (true);
	}

	public void PlaySFX () {
		PlayerPrefs.SetInt ("SFX", 0);
		SFXButtonEnabled.SetActive (true);
		SFXButtonDisabled.SetActive (false);
	}

	public void MuteMusic () {
		PlayerPrefs.SetInt ("Music", 1);
		MusicButtonEnabled.SetActive (false);
		MusicButtonDisabled.SetActive (true);
	}

	public void PlayMusic () {
		PlayerPrefs.SetInt ("Music", 0);
		MusicButtonEnabled.SetActive (true);
		MusicButtonDisabled.SetActive (false);	
	}

	public void LoadMain () {
		Time.timeScale = 1f;
		Application.LoadLevel("secondmenu");
	}
}
