/*
 * Starts loading the level1 scene in the background as soon as this object starts, then logs when
 * loading completes.
 */
using UnityEngine;
using System.Collections;
  
public class loadlevel1 : MonoBehaviour {
    
	IEnumerator Start() {
 		// Start an asynchronous operation to load the scene
 		AsyncOperation async = Application.LoadLevelAsync("level1");
		// Yielding the AsyncOperation suspends the coroutine until the load finishes.
		yield return async;
 
 		// And finally, continue execution as usual...
 		Debug.Log("Loading complete");
 	}
	
	// Update is called once per frame
	void Update () {

    }

}
