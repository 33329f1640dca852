using UnityEngine;

/// <summary>
/// The hunted animal: runs off along one of the active terrain's escape routes, and the hunt fails if
/// it reaches the end.
/// </summary>
public class AnimalBehavour : MonoBehaviour {

  [HideInInspector]
  public string HitPoint;

  float runSpeed = 8f;
  Transform[] escapeRoute;
  int nextPoint;
  GameManager _GM;

  void Awake () {
    _GM = GameObject.Find("GameManager").GetComponent<GameManager>();
  }

  public void Escape() {
    TerrainsData terrain = FindObjectOfType<TerrainsData>();
    escapeRoute = Random.Range(0, 2) == 0 ? terrain.EscapePoints1 : terrain.EscapePoints2;
    nextPoint = 0;
  }

  void Update () {
    if (escapeRoute == null || nextPoint >= escapeRoute.Length) {
      return;
    }
    transform.position = Vector3.MoveTowards(transform.position, escapeRoute[nextPoint].position, runSpeed * Time.deltaTime);
    if (transform.position == escapeRoute[nextPoint].position && ++nextPoint == escapeRoute.Length && _GM.isGamePlay) {
      _GM.GameStatus = "Escaped";
      _GM.GameOver();
    }
  }
}
