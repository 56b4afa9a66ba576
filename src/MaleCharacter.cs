/*
 * Randomizes the character's look at start: it hides every body and leg variant, then activates
 * one of each, chosen by separate draws.
 */
using UnityEngine;

public class MaleCharacter : MonoBehaviour {

	public GameObject[] body;
	public GameObject[] leg;

	private int rand;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < body.Length; i++)
		{
			body[i].SetActive(false);
		}
		// Integer Random.Range excludes 3, so the index is 0..2; body and leg each need at least
		// three entries.
		rand = Random.Range(0,3);

		//Selection of which body to use
		BodyChooser();

		for(int i = 0; i < leg.Length; i++)
		{
			leg[i].SetActive(false);
		}
		rand = Random.Range(0,3);

		//Selection of which leg to use
		LegChooser();

	}
	
	void BodyChooser () {
		body[rand].SetActive(true);
	}

	void LegChooser () {
		leg[rand].SetActive(true);
	}
}
