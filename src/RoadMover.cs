/*
 * Scrolls the road texture by setting its offset to xspeed times Time.time, so the scroll rate
 * follows timeScale; for example, xspeed 0.5 at 4 s gives offset 2.
 */
using UnityEngine;

public class RoadMover : MonoBehaviour {
	
	public float xspeed;

	// Update is called once per frame
	void Update () {
		float x = xspeed * Time.time;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, 0);
	}
}
