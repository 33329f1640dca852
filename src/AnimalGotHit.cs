using UnityEngine;

/// <summary>
/// On each hitable part of the animal; an arrow in any part kills it.
/// </summary>
public class AnimalGotHit : MonoBehaviour {

  public string HitPoint;

  GameManager _GM;

  void Awake () {
    _GM = GameObject.Find("GameManager").GetComponent<GameManager>();
  }

  public void OnHit() {
    // GameOver compares the part hit with the level's KillType.
    _GM._animal.HitPoint = HitPoint;
    _GM.GameStatus = "Killed";
    _GM.GameOver();
  }
}
