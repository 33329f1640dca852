/*
 * Aims and fires the player's arrows. While the camera is zoomed and play isn't paused, Update
 * raycasts each frame from the left-hand arrow, and Z or the fire button calls Recoil with the
 * last hit. Recoil spawns an arrow copy and tweens it to the hit point in real time while game
 * time crawls at 0.001. iTween then calls resetTimeScale, which reacts by target tag. ResetView
 * restores the cameras and either draws the next arrow or ends the hunt as "Escaped" when arrows
 * run out. Bow and arrow models follow saved PlayerPrefs indices.
 */
using UnityEngine;

public class PlayerBehavour : MonoBehaviour {

  public Transform ArrowInHand,leftHandArrow,BowInHand,BowOnBack;
  public CameraControll _CC;
  public Transform zoomCamPosition;
  public FollowCamera FollowCam;

  public GameManager _GM;

  public float forceMultiplayer=50;

  public SoundManager _SM;
    
  public GameObject pauseButton,bloodPrefab;

  [Space(12)]

  public GameObject[] BackBows;
    public GameObject[] BowsInHand;
    public GameObject[] ArrowsToShow;
    public GameObject[] ArrowsInLeftHand;

   Animator thisAnimator;
    GameObject throwArrow;
   Rect _rect=new Rect(Screen.width*0.2f, 0, Screen.width*0.6f, Screen.height);
    bool haveArrow;
    
  Transform hitObject;
    /// <summary>
    /// Shared by the Update raycast, Recoil and resetTimeScale, so the flight's outcome uses the
    /// target aimed at when firing.
    /// </summary>
    RaycastHit hit;

    int multiplier=0;

    public void setupArrowsAndBows()
    {
    // Both indices default to 0; disableObject would hide every model for -1.
    int playerArrow = PlayerPrefs.GetInt("PlayerArrow", 0);
    int playerBow = PlayerPrefs.GetInt("PlayerBow", 0);

    disableObject(BackBows, playerBow);
    disableObject(BowsInHand, playerBow);
    disableObject(ArrowsToShow, playerArrow);
    disableObject(ArrowsInLeftHand, playerArrow);
    }

    void disableObject(GameObject[] objs, int indexToActive)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(false);
        }
        if (indexToActive > -1) {
            objs[indexToActive].SetActive(true);
        }
    }

	void Start () {
      thisAnimator=gameObject.GetComponent<Animator>();
	}
	


	void Update () {
  if(_CC.isZoomView && !_GM.isPaused)
  {
     // Wind bends the aim along world z by windSpeed / 45, so wind 4.5 adds 0.1. The ray reaches
     // 100 units and only its out hit is used.
     if( Physics.Raycast (leftHandArrow.position, (leftHandArrow.forward + new Vector3(0,0,_GM.windSpeed/45)),out hit, 100f))
      {

      }
    if(Input.GetKeyUp(KeyCode.Z))
      {
        Recoil(hit);
      }
    }
	}

  public void DrawBow() {
    thisAnimator.Play("DrawBow");
    }

  public void RecoilOnButtonClick()
  {    
    if(_CC.isZoomView && !_GM.isPaused)
    {
    Recoil(hit);      
    }
  }

    public void Recoil(RaycastHit hit)
    {
    pauseButton.SetActive(false);

      // No check against zero here; ResetView ends the hunt once the count reaches 0.
      _GM.arrowsCount--;
      _GM.ArrowsCountText.text=_GM.arrowsCount.ToString();
        _CC.isZoomView=false;        
        thisAnimator.Play("Recoil");
        throwArrow =Instantiate(leftHandArrow.gameObject,leftHandArrow.position,leftHandArrow.rotation);
        throwArrow.tag="Arrow";
        
        throwArrow.transform.localScale=new Vector3(0.4f,0.4f,0.4f);
      transform.parent=null;
      _SM.PlayArrowRelease();
      _SM.PlaySlowMotionEffect();

        // "ignoretimescale" keeps the 3-second flight in real time despite the 0.001 time scale
        // set below; when it ends, resetTimeScale runs on this object.
        iTween.MoveTo(throwArrow,iTween.Hash("position",hit.point,"time",3.0f, "easetype", iTween.EaseType.easeInQuint,"oncomplete","resetTimeScale","oncompletetarget",gameObject, "ignoretimescale", true));
    
        iTween.RotateBy(throwArrow.transform.GetChild(0).gameObject, iTween.Hash("z",Random.Range(0.5f,2.5f),"time",2.95f, "easetype", iTween.EaseType.easeInQuint, "ignoretimescale", true));
          Time.timeScale=0.001f;          
      leftHandArrow.gameObject.SetActive(false);
      _CC.gameObject.SetActive(false);
      FollowCam.gameObject.SetActive(true);
      FollowCam.followObject=throwArrow.transform;
      FollowCam.Follow();
      FollowCam.isCamActive=true;
    }

    /// <summary>
    /// Called by iTween when the flight finishes; hit keeps the target from the last raycast, or none
    /// when the ray hit nothing.
    /// </summary>
    void resetTimeScale()
    {
      // Arrow and blood are parented to the target so they move with it; the target must carry
      // AnimalGotHit.
      if(hit.transform!=null && hit.transform.tag=="Hitable")
      {
        _SM.PlayArrowHitSandBag();
         throwArrow.transform.parent=hit.transform;
          GameObject blood = Instantiate(bloodPrefab,hit.point,throwArrow.transform.rotation);

          blood.transform.parent=hit.transform;

        hit.transform.GetComponent<AnimalGotHit>().OnHit();

        

      // Ramps timeScale from 0.001 back to 1 over one real second through timeScaleCallBack, then
      // calls ResetView.
      iTween.ValueTo(gameObject, iTween.Hash("from",0.001,"to",1f,"time",1f,"easetype",iTween.EaseType.linear,"onupdate","timeScaleCallBack","oncomplete","ResetView","oncompletetarget",gameObject, "ignoretimescale", true));
      }
      else if(hit.transform!=null && (hit.transform.tag=="Wood" || hit.transform.tag=="Terrain"))
      {
         iTween.ValueTo(gameObject, iTween.Hash("from",0.001,"to",1f,"time",1f,"easetype",iTween.EaseType.linear,"onupdate","timeScaleCallBack","oncomplete","ResetView","oncompletetarget",gameObject, "ignoretimescale", true));

        _SM.PlayArrowHitWood();
        _GM.MissNotifier();
      }
      else
      {
        // No time ramp for a miss trigger, another object or no hit at all; the view resets at once.
        _GM.MissNotifier();
        ResetView();
      }
    }

    public void timeScaleCallBack(float time)
    {
    Time.timeScale=time;
    }
    
    /// <summary>
    /// Rerolls the wind and restores normal time and cameras. Another arrow is drawn only while
    /// play continues; with 0 arrows left, the hunt ends.
    /// </summary>
    public void ResetView()
    {
      pauseButton.SetActive(true);
      
      _GM.newRandomWindSpeed();
      Time.timeScale=1;
      _CC.resetPos();
      FollowCam.isCamActive=false;
      FollowCam.gameObject.SetActive(false);
      _CC.gameObject.SetActive(true);      
      
      if(_GM.arrowsCount >0 && _GM.isGamePlay)
      {
        DrawArrow();
      }
      else if(_GM.arrowsCount==0 && _GM.isGamePlay)
      {
        gameOver();
      }

    }

    void gameOver()
    {
    // Running out of arrows is reported as the animal escaping, so GameOver treats it as a failed
    // hunt.
    _GM.GameStatus="Escaped";
    _GM.GameOver();
    }

    public void DrawArrow()
    {
      thisAnimator.Play("DrawArrow");       
    }

    public void disableBackBow()
    {
      BowInHand.gameObject.SetActive(true);
      BowOnBack.gameObject.SetActive(false);
    }

    public void showArrowInHand()
    {
       ArrowInHand.gameObject.SetActive(true);
    }

    /// <summary>
    /// Zooms the camera to zoomCamPosition and swaps the hand arrow for leftHandArrow, the one
    /// Update raycasts from.
    /// </summary>
    public void changeArrowParent()
    {
    _CC.gameObject.SetActive(true);      
      _CC.zoomToArrow(zoomCamPosition);
      leftHandArrow.gameObject.SetActive(true);
      ArrowInHand.gameObject.SetActive(false);
    }
}
