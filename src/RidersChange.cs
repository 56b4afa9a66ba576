/*
 * Hides all rider variants, then activates one at random at start.
 */
using UnityEngine;

public class RidersChange : MonoBehaviour {

	public GameObject[] riders;

	private int rand;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < riders.Length; i++)
		{
			riders[i].SetActive(false);
		}
		// The index is 0..3, so riders needs at least four entries.
		rand = Random.Range(0,4);

		//Selection of which rider to use
		RidersChooser();
	}
	
	void RidersChooser () {
		riders[rand].SetActive(true);
	}
	
}
