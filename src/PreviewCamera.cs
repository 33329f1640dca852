using UnityEngine;

/// <summary>
/// Keeps the camera turned toward targetObject.
/// </summary>
public class PreviewCamera : MonoBehaviour {

  public Transform targetObject;
  
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void LateUpdate ()
    {
        // LateUpdate runs after movement, so the view follows the target's final position each
        // frame.
        transform.LookAt(targetObject);
    }
}
