/*
 * Moves the player between four lane positions using vertical touch swipes. A touch that travels
 * more than dragDistance pixels up or down shifts the lane index by one, and isTouch allows only
 * one shift per touch until it ends. The index starts at 1 and indexes movePositions, which needs
 * at least four entries.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public Vector3[] movePositions;
	int position = 1;
	private Vector2 firstPosition;
	private Vector2 lastPosition;
	private float dragDistance;
	public float speed;
	public AudioSource carSwipeSound;
	private bool isTouch;
	
	void Start () {
		// This uses integer arithmetic: a 1920-pixel-high screen gives 192, and a 1079-pixel one
		// gives 107.
		dragDistance = Screen.height*10/100; //dragDistance is 10% height of the screen
		isTouch = false;
	}

	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			if (touch.phase == TouchPhase.Began)
			{
				firstPosition = touch.position;
				lastPosition = touch.position;
			}

			if (touch.phase == TouchPhase.Ended)
			{				
				isTouch = false;
			}
			
			if (touch.phase == TouchPhase.Moved)
			{
				lastPosition = touch.position;
				if (Mathf.Abs(lastPosition.y - firstPosition.y) > dragDistance)
				{ 
					// An upward swipe lowers the index toward 0.
					if (lastPosition.y > firstPosition.y && position > 0 && (isTouch == false))
					{
						isTouch = true;
						position = position - 1;
						if(PlayerPrefs.GetInt("SFX") == 0) {
							carSwipeSound.GetComponent<AudioSource>().Play();
						}
						// Stops handling further touches this frame once a lane has changed.
						break;
					}
					if (lastPosition.y < firstPosition.y && position < 3  && (isTouch == false))
					{ //down swipe 
						isTouch = true;
						position = position + 1;
						if(PlayerPrefs.GetInt("SFX") == 0) {
							carSwipeSound.GetComponent<AudioSource>().Play();
						}
						break;

					}
				}
			}
		}    

		// Each frame the player moves at most Time.deltaTime * speed * 80 units toward its lane.
		transform.position = Vector3.MoveTowards (transform.position, movePositions [position], Time.deltaTime * (speed * 80));
	}

	void OnMouseDown () {

		if (PlayerPrefs.GetInt ("SFX") == 0) {
			GetComponent<AudioSource>().Play();
		}
	}


}//end playercontroller
