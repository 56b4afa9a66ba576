/*
 * Replaces the main camera's projection with an orthographic box 2×size×aspect wide and 2×size
 * tall; the defaults give 17 by 10.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public float orthographicSize = 5.0f;
	public float aspect = 1.7f;

	void Start () {
		Camera.main.projectionMatrix = Matrix4x4.Ortho( -orthographicSize * aspect, orthographicSize * aspect,-orthographicSize, orthographicSize, GetComponent<Camera>().nearClipPlane, GetComponent<Camera>().farClipPlane);
	}
}
