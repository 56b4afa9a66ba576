/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class LevelChooser : MonoBehaviour {
	

	
	void Start () {
	
	}


	void Update () {
	
	}
}
