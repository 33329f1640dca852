/*
 * Each frame, reads the saved "PlayerArrow" index, which is 0 when missing, and activates only the
 * matching one of the first three arrow objects. Any other value leaves them unchanged, and arrows
 * needs at least three elements.
 */
using UnityEngine;

public class arrowcontroller : MonoBehaviour {
public GameObject[] arrows;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetInt("PlayerArrow")==0)
		{
			arrows[0].SetActive(true);
			arrows[1].SetActive(false);	
			arrows[2].SetActive(false);
		}
		
		else if(PlayerPrefs.GetInt("PlayerArrow")==1)
		{
				arrows[1].SetActive(true);		
			 arrows[2].SetActive(false);
			arrows[0].SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("PlayerArrow")==2)
		{
			arrows[2].SetActive(true);
			 arrows[0].SetActive(false);
			arrows[1].SetActive(false);
		}
			
		
	}
}
