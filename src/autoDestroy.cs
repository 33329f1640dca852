using UnityEngine;

public class autoDestroy : MonoBehaviour {

	public float desTime = 3f;
	// Use this for initialization
	void Start () {
		destroyGameObject();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void destroyGameObject()
	{
		// Destroys this object desTime seconds after Start, which defaults to three.
		Destroy(gameObject,desTime);
	}
}
