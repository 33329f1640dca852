using UnityEngine;

/// <summary>
/// Rides behind and above followObject, looking at it, while isCamActive.
/// </summary>
public class FollowCamera : MonoBehaviour {

  public Transform followObject;
  public bool isCamActive;

  void LateUpdate () {
    if (isCamActive) {
      Follow();
    }
  }

  public void Follow() {
    transform.position = followObject.position + followObject.rotation * new Vector3(0, 0.5f, -2f);
    transform.LookAt(followObject);
  }
}
