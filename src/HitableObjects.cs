/*
 * Scores an arrow hit on a target and passes the points to the GameManager object found by name in
 * Awake. Every score adds the whole-number distance from the GameManager to the target as a range
 * bonus. A plain target gives 100 and a bullseye for a SphereCollider hit, or 50 otherwise. A
 * wheel target scores by how far the hit point lies from its centre, using the ring bands in
 * calculateScore.
 */
using UnityEngine;

public class HitableObjects : MonoBehaviour {

  public bool isWheel;

  GameManager _GM;
  
  void Awake () {
    _GM = GameObject.Find("GameManager").GetComponent<GameManager>();
  }

	void Update () {
	}

  public void CalculateScore(RaycastHit hit)
  {
    if(!isWheel)
    {
      // The check compares the collider's exact type name, so only a SphereCollider counts as the
      // bullseye zone.
      if(hit.collider.GetType().ToString()=="UnityEngine.SphereCollider")
      {
         // A target 30.7 units away gives 100 + 30 = 130; the int cast drops the fraction.
         _GM.AddScore(100+(int)(Vector3.Distance(_GM.gameObject.transform.position,transform.position)),true);
      }
      else
      _GM.AddScore(50+(int)(Vector3.Distance(_GM.gameObject.transform.position,transform.position)),false); 
    }
    else
    {
      // Only the innermost ring, 100, passes the > 95 check. Example: a hit 0.12 from the centre
      // at 20.4 range gives 20 + 100 = 120 as a bullseye.
      if(calculateScore(Vector3.Distance(hit.point,transform.position))>95)
      {
        _GM.AddScore((int)(Vector3.Distance(_GM.gameObject.transform.position,transform.position))+calculateScore(Vector3.Distance(hit.point,transform.position)),true);
      }
      else
      _GM.AddScore((int)(Vector3.Distance(_GM.gameObject.transform.position,transform.position))+calculateScore(Vector3.Distance(hit.point,transform.position)),false); 

      print (Vector3.Distance(hit.point,transform.position));
      
    }
  }

    /// <summary>
    /// Maps distance from centre to ring points. 0.6 gives 20, and 0.15 or closer gives 100.
    /// </summary>
    public int calculateScore(float distance)
    {
        // A distance exactly on a band's edge, such as 0.5, scores the inner band.
        if (distance > 0.65f)
        {
            return 10;
        }
        else if (distance <= 0.65f && distance > 0.57f)
        {
            return 20;
        }
        else if (distance <= 0.57f && distance > 0.50f)
        {
            return 30;
        }
        else if (distance <= 0.50f && distance > 0.43f)
        {
            return 40;
        }
        else if (distance <= 0.43f && distance > 0.37f)
        {
            return 50;
        }
        else if (distance <= 0.37f && distance > 0.31f)
        {
            return 60;
        }
        else if (distance <= 0.31f && distance > 0.25f)
        {
            return 70;
        }
        else if (distance <= 0.25f && distance > 0.19f)
        {
            return 80;
        }
        else if (distance <= 0.19f && distance > 0.15f)
        {
            return 90;
        }
        else if (distance <= 0.15f)
        {
            return 100;
        }
        else
        {
            return 10;
        }
    }
}
