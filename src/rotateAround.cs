using UnityEngine;

public class rotateAround : MonoBehaviour {

	public Transform rotatingObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Turns a fixed 0.5 degrees each frame, so speed follows frame rate.
		rotatingObject.Rotate(Vector3.right,0.5f);
	}
}
