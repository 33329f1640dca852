/*
 * Runs the hunting game's menu and play flow around progress saved in PlayerPrefs.
 * AssignValuesToLevelButtons turns the saved Season and Events indices into the active terrain,
 * the one usable level button per mode, and the mission text. gameModeSelect must run before
 * StartGamePlay, because currentGameMode decides how StartGamePlay picks the level in _lvl and its
 * terrain. Update fills a 45-second hunt timer and sets off the animal's escape once. GameOver
 * judges the result from GameStatus and the hit point, pays coins and saves the next level.
 * Restart, next-level and back-to-menu calls clear arrows and the animal before play starts again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GameManager : MonoBehaviour {

  [Header("UI Elements")]
  public Button[] HuntingSeasonButtons;
  public Text[] HuntingSeasonLevelNumbers;
  public Text[] HuntingSeasonMissionDetails;

  public Button[] HuntingEventsButtons;
  public Text[] HuntingEventsLevelNumbers;
  public Text[] HuntingEventsMissionDetails;

  public Text GameStartInfoDialogText,GameOverInfoText,GameOverStatusText,GameOverRewardText;

  public GameObject gamePlayCameras;

  public Text pauseHuntDetails;
  public Image HuntTimerFillImage;
  /// <summary>
  /// Time.time when the current hunt started; Update measures elapsed hunt time from it and both
  /// StartGamePlay and RestartGame reset it.
  /// </summary>
  float timeToHunt;
  /// <summary>
  /// Copied from the chosen level's KillType in StartGamePlay.
  /// </summary>
  string hitRequired;

  [HideInInspector]
  public string GameStatus;

  public GameObject gameOverMenuButton,gameOverRestartButton;

  public Text gamePlayHuntDetailText;
  [HideInInspector]
  public AnimalBehavour _animal;
  public Text coinsMainMenu;

  public GameObject LoadingScreen;
  public GameObject[] SeasonLockImages,EventsLockImages;

  public GameObject MainMenu,SeasonEventsMenu,HuntEventsMenu,huntTypeSelectionMenu;

  [Header("Game Play Variables")]
  public Text AddOrMissText;
  public Text ArrowsCountText,WindSpeedText,NotificationText;
  public Image windDirectionImage;
  public Sprite[] windDirectionSprites;
  public Text descriptionText;
  
  [Header("Levels Required Variables")]
  public level[] SeasonEvents;
  public level[] HuntingEvents;
  public level[] ContractEvents;
  public GameObject[] GamePlayStartObjects,MainMenuObjects;

  public CameraControll _CC;

  [Header("Game Over Items")]
  public GameObject GameOverScreen;
  public GameObject gameOverNextButton,gameOverRestarButton;
  public GameObject pauseRestartButton;
  public GameObject resetButtonGamePlay;

  [Header("Pause Menu Items")]
  public GameObject pauseMenu;

  [Header("Other Required Components")]
  public SoundManager _SM;
  public Image[] newGameImages;    
  public Sprite continueButtonSprite;
  public PlayerBehavour _PB;
  public GameObject[] terrains;

  public bool isPaused,isGamePlay;

  [HideInInspector]
  public int arrowsCount;
  [HideInInspector]
  public float windSpeed;
  [HideInInspector]
  public float didHitAnimal;

  /// <summary>
  /// Expected to be "Season", "Events" or "Contract", the three strings StartGamePlay, GameOver and
  /// Pause compare against.
  /// </summary>
  string currentGameMode;

  public int playerCoins;
  int EventLevelNumber;
  int SeasonLevelNumber;
  /// <summary>
  /// When true, a kill counts only if the animal's HitPoint equals the level's KillType; otherwise
  /// any kill wins.
  /// </summary>
  bool isBodyPartHit;
  /// <summary>
  /// Level picked by StartGamePlay; newRandomWindSpeed and GameOver read it, so they rely on
  /// StartGamePlay having run first.
  /// </summary>
  level _lvl;
  /// <summary>
  /// Latch that keeps the escape and alert music to one trigger per hunt; ResetGamePlayVariables
  /// clears it.
  /// </summary>
  bool isAlertMeterOn;

  /// <summary>
  /// Levels come in bands of 20 per terrain. Saved index 0–19 uses slot 0, 20–39 slot 1, and 40 or
  /// more slot 2. The label shows the position inside the band, so index 25 shows "6/20" (25 - 19).
  /// Coins default to 300 when nothing is saved.
  /// </summary>
  public void AssignValuesToLevelButtons()
  {
    SeasonLevelNumber = PlayerPrefs.GetInt("SeasonLevelNumber", 0);
    EventLevelNumber = PlayerPrefs.GetInt("EventsLevelNumber", 0);
    playerCoins = PlayerPrefs.GetInt("Coins", 300);
    coinsMainMenu.text =playerCoins.ToString();

    // The same index is used directly into SeasonEvents, so it must stay below
    // SeasonEvents.Length; unlockNextLevel caps it at Length - 1.
    if (SeasonLevelNumber < 20) {

      disableTerrains(terrains,0);

      //first terrain need to be opened
      //ig level is less than 20 then only enable first terrain only
      disableButtons(HuntingSeasonButtons,0);
      HuntingSeasonLevelNumbers[0].text = (SeasonLevelNumber+1).ToString () + "/20";
      HuntingSeasonMissionDetails[0].text = SeasonEvents[SeasonLevelNumber].KillDetails;
    } 
    else if (SeasonLevelNumber > 19 && SeasonLevelNumber < 40) {

      //second terrain need to be open
      disableTerrains(terrains,1);

      disableButtons (HuntingSeasonButtons, 1);
      // Reaching a later band hides the lock images of the bands before it and marks them "Season
      // Completed".
      SeasonLockImages [0].SetActive (false);
      HuntingSeasonLevelNumbers [1].text = (SeasonLevelNumber - 19).ToString () + "/20";
      HuntingSeasonMissionDetails[0].text = "Season Completed";
      HuntingSeasonMissionDetails[1].text = SeasonEvents[SeasonLevelNumber].KillDetails;
    } 
    else if (SeasonLevelNumber > 39) {

      //third terrain need to be open
      disableTerrains(terrains,2);


      disableButtons (HuntingSeasonButtons, 2);
      SeasonLockImages [0].SetActive (false);
      SeasonLockImages [1].SetActive (false);
      HuntingSeasonLevelNumbers [2].text = (SeasonLevelNumber - 39).ToString () + "/20";
      HuntingSeasonMissionDetails[0].text = "Season Completed";
      HuntingSeasonMissionDetails[1].text = "Season Completed";
      HuntingSeasonMissionDetails[2].text = SeasonEvents[SeasonLevelNumber].KillDetails;
    }

    // Events use the same 20-level bands for buttons and text, but this method does not switch
    // terrains for them.
    if (EventLevelNumber < 20) 
    {
      disableButtons (HuntingEventsButtons, 0);
      HuntingEventsLevelNumbers [0].text = (EventLevelNumber+1).ToString () + "/20";
      HuntingEventsMissionDetails[0].text = HuntingEvents[EventLevelNumber].KillDetails;
    } 
    else if (EventLevelNumber > 19 && EventLevelNumber < 40) {

      disableButtons (HuntingEventsButtons, 1);
      HuntingEventsLevelNumbers [1].text = (EventLevelNumber - 19).ToString () + "/20";
      HuntingEventsMissionDetails[0].text = "Season Completed";
            EventsLockImages[0].SetActive(false);
      HuntingEventsMissionDetails[1].text = HuntingEvents[EventLevelNumber].KillDetails;
    } 
    else if (EventLevelNumber > 39) {

      disableButtons (HuntingEventsButtons, 2);
            EventsLockImages[0].SetActive(false);
            EventsLockImages[1].SetActive(false);
      HuntingEventsLevelNumbers [2].text = (EventLevelNumber - 39).ToString () + "/20";
      HuntingEventsMissionDetails[0].text = "Season Completed";
    HuntingEventsMissionDetails[1].text = "Season Completed";
      HuntingEventsMissionDetails[2].text = HuntingEvents[EventLevelNumber].KillDetails;
    }
  }


  /// <summary>
  /// Leaves exactly one button interactable; indexToActive must be a valid index or the final line
  /// throws.
  /// </summary>
  void disableButtons(Button[] btns, int indexToActive) {
    for (int i = 0; i < btns.Length; i++) {
      btns [i].interactable = false;    
    }
    btns [indexToActive].interactable = true;
  }

  /// <summary>
  /// Leaves only one terrain active; disableTerrains is reused in StartGamePlay to show the terrain
  /// for the hunt.
  /// </summary>
  void disableTerrains(GameObject[] objs, int indexToActive)
  {
    for(int t=0; t<objs.Length; t++)
    {
      objs[t].SetActive(false);
    }
    objs[indexToActive].SetActive(true);
  }

  public void gameModeSelect(string modeName) {
    currentGameMode = modeName;
  }

  /// <summary>
  /// Lowers the music and restarts the hunt clock. Each mode then picks _lvl and a terrain, turns
  /// that terrain's preview camera off and the gameplay cameras on, and sets the mission texts.
  /// Afterwards the gameplay objects replace the menu objects and the wind is rerolled.
  /// </summary>
  public void StartGamePlay(string levelNumber)
  {      
    _SM.changeMusicVolume(0.05f);
    
    timeToHunt = Time.time;
    print(timeToHunt.ToString()+" "+Time.time.ToString());
    isGamePlay = true;
    switch (currentGameMode)
    {
      case "Season":
      
      PlayerPrefs.SetString("getbacktoscreen","seasons");
      
      SeasonLevelNumber = PlayerPrefs.GetInt ("SeasonLevelNumber", 0);

      if (SeasonLevelNumber < 20)
        {
        disableTerrains(terrains,0);

        terrains[0].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
        }
        else if (SeasonLevelNumber > 19 && SeasonLevelNumber < 40)
        {
        disableTerrains(terrains,1);

        terrains[1].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
      } else if(SeasonLevelNumber>39) {
        disableTerrains(terrains,2);
        terrains[2].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
      }

      

      // The level comes from the same saved index that chose the terrain band above.
      _lvl = SeasonEvents[SeasonLevelNumber].GetComponent<level>();

      // LoadGameValues runs before the level's KillType, KillDetails and isBodyHit are read.
      _lvl.LoadGameValues();

    

      hitRequired = _lvl.KillType;

      // One mission text is shared by the pause screen, the gameplay HUD and the game-over dialog.
      pauseHuntDetails.text = gamePlayHuntDetailText.text = GameOverInfoText.text = _lvl.KillDetails;
      
      isBodyPartHit = _lvl.isBodyHit;
      break;


      case "Events":
      
      PlayerPrefs.SetString("getbacktoscreen","events");
      
        EventLevelNumber = PlayerPrefs.GetInt("EventsLevelNumber", 0);
      
      _lvl = HuntingEvents[EventLevelNumber].GetComponent<level>();
      if (EventLevelNumber < 20)
      {
        disableTerrains(terrains,0);

        terrains[0].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
      }
      else if (EventLevelNumber > 19 && EventLevelNumber < 40)
      {
        disableTerrains(terrains,1);

        terrains[1].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
      } else if(EventLevelNumber>39) {
        disableTerrains(terrains,2);

        terrains[2].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

        gamePlayCameras.SetActive(true);
      }

            pauseHuntDetails.text = _lvl.KillDetails;
      
      _lvl.LoadGameValues();

      hitRequired = _lvl.KillType;

      pauseHuntDetails.text =  gamePlayHuntDetailText.text = GameOverInfoText.text = _lvl.KillDetails;

      isBodyPartHit = _lvl.isBodyHit;
      break;

      case "Contract":
        // Contract hunts hide both restart buttons; Pause and GameOver keep them hidden in this
        // mode.
        resetButtonGamePlay.SetActive(false);
      pauseRestartButton.SetActive(false);
      
      PlayerPrefs.SetString("getbacktoscreen","contract");
      
      // The integer Range excludes its upper bound, so this yields 0, 1 or 2 and needs at least
      // three terrains.
      int randomTerrain = UnityEngine.Random.Range(0,3);
      disableTerrains(terrains,randomTerrain);

      // The contract level is chosen independently of the random terrain.
      _lvl = ContractEvents[UnityEngine.Random.Range(0, ContractEvents.Length)].GetComponent<level>();
      _lvl.LoadGameValues();

      terrains[randomTerrain].transform.GetComponentInChildren<TerrainsData>().PreviewCamera.SetActive(false);

      gamePlayCameras.SetActive(true);

      hitRequired = _lvl.KillType;

      pauseHuntDetails.text = _lvl.KillDetails;
      
      pauseHuntDetails.text =  gamePlayHuntDetailText.text = GameOverInfoText.text = _lvl.KillDetails;
      
      isBodyPartHit = _lvl.isBodyHit;

      break;
    }

    _SM.OnClick();
      populateValues();
      for (int i = 0; i < GamePlayStartObjects.Length; i++) {
        GamePlayStartObjects [i].SetActive (true);
      }
      for (int i = 0; i < MainMenuObjects.Length; i++) {
        MainMenuObjects [i].SetActive (false);
      }
    newRandomWindSpeed ();

    }

    /// <summary>
    /// While a hunt runs, the fill equals elapsed / 45. At 36 seconds it reaches 0.8, and past that
    /// the alert fires once. Pause sets timeScale to 0, which stops Time.time, so the timer freezes
    /// too.
    /// </summary>
    void Update()
    {
      if(isGamePlay)
      {  
        float elapsed = Time.time - timeToHunt;
        // Past 45 seconds the fill is no longer updated and keeps its last value.
        if (elapsed < 45)
        {
          HuntTimerFillImage.fillAmount = elapsed / 45f;
        }

        if (!isAlertMeterOn && HuntTimerFillImage.fillAmount > 0.8f) {
          isAlertMeterOn = true;
          HuntTimerFillImage.GetComponent<Animator> ().enabled = true;

          // Targets the first object tagged "Animal" at the moment the alert fires.
          GameObject.FindWithTag ("Animal").GetComponent<AnimalBehavour> ().Escape ();

          _SM.playAlertMusic ();
        }
      }

    }

    /// <summary>
    /// Ends play and picks the outcome. "Escaped" fails with 0 coins. "Killed" succeeds with the
    /// level's reward, unless a body part is required and HitPoint differs from KillType; that
    /// fails with 50 coins.
    /// </summary>
    public void GameOver()
    {    
    int reward=0;

  isGamePlay=false;
  _SM.stopAlertMusic();

    _PB.ResetView();  

    if(GameStatus=="Escaped")
    {
    gameOverNextButton.SetActive(false);
    gameOverRestarButton.SetActive(true);
    GameOverStatusText.text ="Hunt Failed";
    _SM.PlayLevelFailed();
    reward=0;
    gameOverMenuButton.SetActive(true);
    gameOverRestartButton.SetActive(true);
    }
    else if(GameStatus=="Killed")
    {      
    if(!isBodyPartHit)
    {
      GameOverStatusText.text ="Hunt Complete";
      _SM.PlayLevelSuccessed();

      gameOverNextButton.SetActive(true);
      gameOverRestarButton.SetActive(false);

      unlockNextLevel();

      reward = _lvl.reward;

    }
    else {
      if (_animal.HitPoint == _lvl.KillType) {
        GameOverStatusText.text ="Hunt Complete";
        _SM.PlayLevelSuccessed();

        gameOverNextButton.SetActive(true);
        gameOverRestarButton.SetActive(false);

        unlockNextLevel();

        reward = _lvl.reward;
      }
      else {
        GameOverStatusText.text ="Hunt Failed";
        _SM.PlayLevelFailed();
        gameOverNextButton.SetActive(false);
        gameOverRestarButton.SetActive(true);
        reward = 50;
      }
    }
    }

        // The reward is added to the saved balance, which the shop may have changed since the menu.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 300)+reward);
    GameOverRewardText.text = reward.ToString();

    GameOverScreen.SetActive(true);

    // Contract results offer no restart or next level, whatever the outcome.
    if (currentGameMode == "Contract") {
      gameOverRestarButton.SetActive (false);
      pauseRestartButton.SetActive (false);
      gameOverNextButton.SetActive (false);
    }

    // SeasonLevelNumber and EventLevelNumber still hold the index read at hunt start. Index 59,
    // the last of three bands of 20, hides Next.
    if ((currentGameMode == "Season" && SeasonLevelNumber > 58) || (currentGameMode == "Events" && EventLevelNumber > 58)) {
      gameOverNextButton.SetActive (false);
    }
    }

    /// <summary>
    /// Saves the next level index for Season and Events, staying on the last level once it is won;
    /// contract hunts never advance progress.
    /// </summary>
    void unlockNextLevel()
    {
      // The menu button is shown and restart hidden before progress is saved. Example: with 60
      // Season levels, winning index 59 saves 59 again.
      gameOverMenuButton.SetActive(true);
    gameOverRestartButton.SetActive(false);
    
      if (currentGameMode == "Season") {
        PlayerPrefs.SetInt ("SeasonLevelNumber", Mathf.Min (SeasonLevelNumber+1, SeasonEvents.Length-1));
      } 
      else if (currentGameMode == "Events") {
        PlayerPrefs.SetInt ("EventsLevelNumber", Mathf.Min (EventLevelNumber+1, HuntingEvents.Length-1));
      } 

    }

    /// <summary>
    /// Fills the menu from saved progress when the scene loads.
    /// </summary>
    void Start()
    {
      AssignValuesToLevelButtons();
    }

    /// <summary>
    /// Undoes Pause by restoring normal time scale.
    /// </summary>
    public void resumeGame()
    {
      isPaused=false;
      Time.timeScale=1f;        
    }
    
    void resumeInvoke()
    {
      isPaused=false;
      Time.timeScale=1f;
        
    }

    /// <summary>
    /// unlockNextLevel has already saved the advanced index, so the cleanup here is followed by
    /// StartGamePlay reading that index and loading the next level.
    /// </summary>
    public void nextLevelLoad()
    {   
    AssignValuesToLevelButtons();
    
    resetStars();
    
    ResetGamePlayVariables();
    
    GameObject[] allArrows = GameObject.FindGameObjectsWithTag("Arrow");
    
    foreach (GameObject item in allArrows) {
      Destroy(item);
    }

    Destroy (GameObject.FindWithTag ("Animal"));

    populateValues();

      for (int i = 0; i < GamePlayStartObjects.Length; i++) {
        GamePlayStartObjects [i].SetActive (true);
      }
      for (int i = 0; i < MainMenuObjects.Length; i++) {
        MainMenuObjects [i].SetActive (false);
      }

      StartGamePlay ("5");

      newRandomWindSpeed ();

      isPaused = false;
      
      pauseMenu.SetActive(true);

      Time.timeScale = 1f;

    }

    /// <summary>
    /// Failure does not advance saved progress, so StartGamePlay reloads the same Season or Events
    /// level. The player is disabled during cleanup, then re-enabled and made to draw the bow.
    /// </summary>
    public void RestartGame()
    {
    isGamePlay=true;

    timeToHunt = Time.time;
    _PB.gameObject.SetActive(false);

    _CC.resetPos();    
    
    AssignValuesToLevelButtons();

    GameObject[] allArrows = GameObject.FindGameObjectsWithTag("Arrow");
    
    foreach (GameObject item in allArrows) {
      Destroy(item);
    }

    Destroy (GameObject.FindWithTag ("Animal"));

    ResetGamePlayVariables();

    populateValues();

      for (int i = 0; i < GamePlayStartObjects.Length; i++) {
        GamePlayStartObjects [i].SetActive (true);
      }
      for (int i = 0; i < MainMenuObjects.Length; i++) {
        MainMenuObjects [i].SetActive (false);
      }

    GameOverScreen.SetActive(false);

      isPaused = false;

    _PB.gameObject.SetActive(true);
    
    _PB.DrawBow();
    
    StartGamePlay ("5");
    
    Time.timeScale=1f;
    
    }

    /// <summary>
    /// Cleans up play, then reloads scene 0. isToMenu overwrites the "getbacktoscreen" value that
    /// StartGamePlay set for the mode.
    /// </summary>
    public void BackToMenu(bool isToMenu)
    {
      _SM.changeMusicVolume(0.7f);
      

      LoadingScreen.SetActive(true);
      
      resetStars();
      
      isPaused=false;
      
      ResetGamePlayVariables();
    
    AssignValuesToLevelButtons();
    
    GameObject[] allArrows = GameObject.FindGameObjectsWithTag("Arrow");
    
    foreach (GameObject item in allArrows) {
      Destroy(item);
    }

    Destroy (GameObject.FindWithTag ("Animal"));

      for (int i = 0; i < GamePlayStartObjects.Length; i++) {
        GamePlayStartObjects [i].SetActive (false);
      }
      for (int i = 0; i < MainMenuObjects.Length; i++) {
        MainMenuObjects [i].SetActive (true);
      }

    if (isToMenu) {
      PlayerPrefs.SetString("getbacktoscreen", "menu");
    }

    SceneManager.LoadScene(0);

      // The time scale is reset so a hunt left paused does not leave the loaded scene frozen.
      Time.timeScale = 1f;
    }

    public void setBackToScreenToMenu()
    {
      PlayerPrefs.SetString("getbacktoscreen", "menu");      
    }

    void resetStars()
    {
    }

    /// <summary>
    /// Re-arms the one-time alert and stops the timer's animation for the next hunt.
    /// </summary>
    public void ResetGamePlayVariables()
    {
    isAlertMeterOn = false;
    HuntTimerFillImage.GetComponent<Animator> ().enabled = false;
    }

    /// <summary>
    /// Setting timeScale to 0 also freezes Time.time-based hunt timing in Update.
    /// </summary>
    public void Pause()
    {
      Time.timeScale=0f;
    if(currentGameMode == "Contract") {
    pauseRestartButton.SetActive(false);
    }
    else {
      pauseRestartButton.SetActive(true);
    }
      isPaused=true;
    }

    /// <summary>
    /// Shows the current arrowsCount.
    /// </summary>
    void populateValues()
    {
    ArrowsCountText.text=arrowsCount.ToString();
    }

    public void newRandomWindSpeed()
    {
    // A level without wind has none, and its animation stops.
    if(_lvl.isWindActive)
    {
    // Float Range is inclusive, so level wind 3 gives a speed from -3 to 3, shown as e.g. "-1.7".
    windSpeed=UnityEngine.Random.Range(-_lvl.windSpeed,_lvl.windSpeed);
    WindSpeedText.text=windSpeed.ToString("0.0");
    WindSpeedText.transform.GetComponent<Animator>().enabled=true;

    // Negative speed uses sprite 0; zero and positive use sprite 1.
    if(windSpeed < 0)
    {
      windDirectionImage.sprite=windDirectionSprites[0];
    }
    else
    {
      windDirectionImage.sprite=windDirectionSprites[1];
    }

    }
    else
    {
    windSpeed=0;
    WindSpeedText.transform.GetComponent<Animator>().enabled=false;
    }

    }

    public void AddScore(int Addscore,bool isBullsEye)
    {
    // AddScore(130, true) shows "Bullseye! +130"; a non-bullseye shows "+130".
    AddOrMissText.text=(isBullsEye ? "Bullseye! +" : "+")+Addscore.ToString();
      AddOrMissText.gameObject.SetActive(true);
    }

    void checkTargets()
    {
    }

    public void ArrowAddNotifier()
    {
    }

    public void MissNotifier()
    { 
    // Reuses the same floating text as AddScore.
    AddOrMissText.text="Missed!";
      AddOrMissText.gameObject.SetActive(true);
    }
  }
