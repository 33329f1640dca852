/*
 * Holds one level's settings. LoadGameValues finds the object named "GameManager", gives it this
 * level's arrow count, and spawns the target prefab at this level's position, keeping its
 * AnimalBehavour component on the manager.
 */
using UnityEngine;

public class level : MonoBehaviour {

	public int NumberOfArrows;
	public bool isWindActive;
	
	[Range(0f,5f)]
	public float windSpeed;
	public GameObject TargetObjects;
	public int reward = 300;
	public string KillDetails;
	
	[Tooltip("Head: Head Shot, Body: Body Shot, K: Just Kill")]
	public string KillType;
	
	public bool isBodyHit;
	
	private GameManager _GM;
	// Use this for initialization
	void Start () {
	}
	
	public void LoadGameValues()
	{
		_GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		_GM.arrowsCount = NumberOfArrows;
		
		if(isWindActive)
		{
		}
		_GM._animal = Instantiate(TargetObjects,transform.position,TargetObjects.transform.rotation).GetComponent<AnimalBehavour>();
	}
}
