using UnityEngine;

/// <summary>
/// The gameplay camera, a child of the player: zooms onto the arrow in hand and, while zoomed, turns
/// the player with a drag so the arrow aims there.
/// </summary>
public class CameraControll : MonoBehaviour {

  public bool isZoomView;

  Vector3 startPosition;
  Quaternion startRotation;

  void Awake () {
    startPosition = transform.localPosition;
    startRotation = transform.localRotation;
  }

  void Update () {
    // Mouse X turns the player about up, Mouse Y about right; a drag up aims higher.
    if (isZoomView && Input.GetMouseButton(0)) {
      transform.parent.Rotate(Vector3.up, Input.GetAxis("Mouse X"));
      transform.parent.Rotate(Vector3.right, -Input.GetAxis("Mouse Y"));
    }
  }

  public void zoomToArrow(Transform zoomPosition) {
    transform.position = zoomPosition.position;
    transform.rotation = zoomPosition.rotation;
    isZoomView = true;
  }

  public void resetPos() {
    transform.localPosition = startPosition;
    transform.localRotation = startRotation;
    isZoomView = false;
  }
}
