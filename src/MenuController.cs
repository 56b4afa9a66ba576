/*
 * Scene-loading handlers for menu buttons. Each resets Time.timeScale to 1 first, because the
 * value is global, survives scene changes, and is left at 0 by the gameplay menus.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {


	public void LevelChooser() {
		Time.timeScale = 1f;
		Application.LoadLevel ("chooselevel");
	}

	
	public void StartLevel1 (){
		Time.timeScale = 1f;
		Application.LoadLevelAsync ("level1");
	}

	public void StartLevel2 (){
		Time.timeScale = 1f;
		Application.LoadLevelAsync ("airportlevels");
	}

	public void LeaderBoard() {
		Time.timeScale = 1f;
		Application.LoadLevel ("leaderboard");
	}

	public void BackToMain () {
		Time.timeScale = 1f;
		Application.LoadLevel("secondmenu");
	}

	public void QuitGame() {
		Application.Quit ();
	}
}
