/*
 * Hides every body and leg object, then shows one of the first three in each set at random, so
 * each array needs at least three entries.
 */
using UnityEngine;

public class FemaleCharacter : MonoBehaviour {
	public GameObject[] body;
	public GameObject[] leg;
	private int rand;

	#region Custom Methods
	void Start(){
		for (int x = 0; x < body.Length; x++) {
			body [x].SetActive (false);
		}
		rand = Random.Range (0,3);
		BodyChooser ();
		for (int y = 0; y < leg.Length; y++) {
			leg [y].SetActive (false);
		}
		rand = Random.Range (0,3);
		LegChooser ();
	}

	void BodyChooser(){
		body [rand].SetActive (true);
	}
	void LegChooser(){
		leg [rand].SetActive (true);
	}

	#endregion
}
