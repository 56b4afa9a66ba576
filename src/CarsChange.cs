/*
 * Hides every car, then activates one of indices 0 to 8, so the array needs at least nine entries.
 */
using UnityEngine;

public class CarsChange : MonoBehaviour {
	public GameObject[] cars;
	private int rand;

	// Use this for initialization
	void Start () {
		for(int x=0;x<cars.Length;x++){
			cars[x].SetActive(false);
		}
		rand=Random.Range(0,9);
		CarsChooser();
	}

	void CarsChooser(){
		cars[rand].SetActive(true);
	}
}
