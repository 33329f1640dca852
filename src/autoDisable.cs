/*
 * Deactivates its game object disableTime seconds after each time it is enabled.
 */
using UnityEngine;

public class autoDisable : MonoBehaviour {

	public float disableTime = 2f;
	
	void OnEnable() 
	{
		Invoke ("InActive", disableTime);
	}
	
	
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void active()
	{
		gameObject.SetActive(true);
	}
	
	void InActive()
	{
		gameObject.SetActive(false);
	}
}
