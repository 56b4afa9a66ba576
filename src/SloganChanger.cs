/*
 * Hides all slogans, then activates one at random at start.
 */
using UnityEngine;

public class SloganChanger : MonoBehaviour {

	public GameObject[] slogan;
	
	private int rand;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < slogan.Length; i++) {
			slogan [i].SetActive (false);
		}
		// The index is 0..12, so slogan needs at least thirteen entries.
		rand = Random.Range (0, 13);
		
		//Selection of which slogan to use
		SloganChooser ();
	}
	
	void SloganChooser () {
		slogan [rand].SetActive (true);
	}
}
