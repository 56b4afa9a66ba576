using UnityEngine;

public class EnemyMover : MonoBehaviour {

	public float speed;
	
	// Update is called once per frame
	void Update () {
		GetComponent<Rigidbody2D> ().velocity = transform.right * speed;
	}
}
