using UnityEngine;

/// <summary>
/// Holds Inspector data: two escape point sets and a preview camera.
/// </summary>
public class TerrainsData : MonoBehaviour {
	public Transform[] EscapePoints1,EscapePoints2;
	public GameObject PreviewCamera;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
