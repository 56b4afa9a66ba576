/*
 * Posts the best level-1 score, stored as Score1, to the signed-in player's Facebook scores.
 */
using UnityEngine;
using System.Collections.Generic;

public class FBLevel1 : MonoBehaviour {

	public void SetScore () {
		Dictionary<string, string> scoreData = new Dictionary<string, string> ();
		scoreData ["score"] = PlayerPrefs.GetInt ("Score1").ToString ();
		FB.API ("/me/scores", "POST", ScoreCallback, scoreData);
	}

	void ScoreCallback (string error) {
		if (error != null) {
			Debug.Log (error);
		}
	}
}
