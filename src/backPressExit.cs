using UnityEngine;
using UnityEngine.SceneManagement;

public class backPressExit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// On Android, the back button arrives as Escape; releasing it quits.
		if(Input.GetKeyUp(KeyCode.Escape))
			Application.Quit();
	}
}
