/*
 * Plays the game's sound effects and runs the arrow and bow shop. A sound on/off flag, saved in
 * PlayerPrefs under "SoundStatus", mutes the music source and decides whether every one-shot
 * effect plays through this object's AudioSource. The shop tracks which arrow and bow index is
 * being browsed and shows only that model. It reads and writes coins, unlock flags and the
 * equipped items in PlayerPrefs, and calls _PB.setupArrowsAndBows after each purchase or
 * selection. openShop resets both indices to 0, so browsing always starts from the default item.
 */
using UnityEngine;
using UnityEngine.UI;






public class SoundManager : MonoBehaviour {
	public GameObject[] buttons;
	


	/// <summary>
	/// Each clip array needs at least one clip, because every play picks a random index from 0 up
	/// to, but not including, its length.
	/// </summary>
	public AudioClip[] arrowRelease;
	public AudioClip[] arrowHitSandBag;
	public AudioClip[] arrowHitWood;
	public AudioClip[] slowMotionSoundEffect;
	
	/// <summary>
	/// Sources whose pitch the slow-motion tween drives.
	/// </summary>
	public AudioSource[] ambience;
	
	public AudioClip LevelSuccessedSound;
	public AudioClip LevelFailedSound;
	public AudioClip achievementSound;
	public AudioClip clickSound;
	public AudioSource alertMusic;
	
	/// <summary>
	/// Indexed by the shop's selected arrow and bow; disableObject shows one element and hides the
	/// rest.
	/// </summary>
	public GameObject[] bows, arrows;
	/// <summary>
	/// Element 0 is the buy button and element 1 the select button; the lock checks show exactly
	/// one of them.
	/// </summary>
	public GameObject[] BuyOrSelectArrowButtons;
	public GameObject[] BuyOrSellBowButtons;
	/// <summary>
	/// Element 0 shows the arrow price, element 1 the bow price.
	/// </summary>
	public Text[] ArrowAndBowBuyButtonText;
	public Text ArrowDetails, BowDetails;
	
	
	/// <summary>
	/// Index 0 is the sound-off icon, index 1 the sound-on icon.
	/// </summary>
	public Sprite[] soundOnOffSprites;
	public Image soundOnOffImage;
	public AudioSource musicAudioSource;
	
	public PlayerBehavour _PB;
	public GameManager _GM;
	AudioSource mainAudioSource;
	float timeTrack;
	
	/// <summary>
	/// Matches the saved "SoundStatus" value, where 1 means on; effects play only while it is true.
	/// </summary>
	bool soundStatus;
	/// <summary>
	/// Shop indices currently on display; index 0 is the default item, which never needs unlocking.
	/// </summary>
	int selectedArrow,selectedBow;
	int playerCoins;
	
	
	
	public GameObject popup;
	public Text popupText;
	
	void Start () {
		_PB.setupArrowsAndBows();
	
		// A missing key reads as 1, so sound is on at first launch.
		if(PlayerPrefs.GetInt("SoundStatus",1) == 1)
		{
			soundOnOffImage.sprite = soundOnOffSprites[1];
			soundStatus = true;
			musicAudioSource.mute = false;
		}
		else
		{
			soundOnOffImage.sprite = soundOnOffSprites[0];
			soundStatus = false;
			musicAudioSource.mute = true;
		}
		
		
		mainAudioSource = GetComponent<AudioSource>();
		timeTrack = Time.time + 5f;
		
	}
	
	public void moreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.archery.master.animal.hunter");
	}
	
	public void soundOnOff()
	{
		
		
		// Saves the flag and updates the music mute and the icon together, so all three stay in
		// agreement.
		if(soundStatus)
		{
			soundStatus = false;
			PlayerPrefs.SetInt("SoundStatus",0);
			soundOnOffImage.sprite = soundOnOffSprites[0];
			musicAudioSource.mute = true;
		}
		else
		{
			PlayerPrefs.SetInt("SoundStatus",1);
			soundStatus = true;
			musicAudioSource.mute = false;
			soundOnOffImage.sprite = soundOnOffSprites[1];
		}
	}
	
	
	
	void LateUpdate () {
		
	}
	
	public void playAlertMusic()
	{
		// The object is activated before Play, because a source on an inactive object does not
		// play.
		alertMusic.gameObject.SetActive(true);
		alertMusic.Play();
	}
	public void stopAlertMusic()
	{
		// Deactivating the object stops playback.
		alertMusic.gameObject.SetActive(false);
	}
	
	public void OnClick()
	{
		// Only effects depend on this flag; the music is muted separately.
		if(soundStatus)
			mainAudioSource.PlayOneShot(clickSound);
	}
	
	public void PlayLevelSuccessed()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(LevelSuccessedSound);
	}
	
	public void PlayLevelFailed()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(LevelFailedSound);
	}
	
	public void PlayAchievement()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(achievementSound);
	}
	
	
	
	public void PlayArrowRelease()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(arrowRelease[Random.Range(0,arrowRelease.Length)]);
	}
	
	public void PlayArrowHitSandBag()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(arrowHitSandBag[Random.Range(0,arrowHitSandBag.Length)]);
	}
	
	public void PlayArrowHitWood()
	{
		if(soundStatus)
			mainAudioSource.PlayOneShot(arrowHitWood[Random.Range(0,arrowHitWood.Length)]);
	}
	
	
	public void PlaySlowMotionEffect()
	{
		if(soundStatus)
		{
			mainAudioSource.PlayOneShot(slowMotionSoundEffect[Random.Range(0,slowMotionSoundEffect.Length)]);
			// The ambience pitch tween starts only when sound is on.
			slowMotionAmbienceEffect();
		}
	}
	
	void slowMotionAmbienceEffect()
	{
		// Tweens 0.3 to 1 over 4 seconds on unscaled time, so it runs at normal speed during slow
		// motion. Each step calls timeScaleCallBack by name, so the name must match.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.3, "to", 1f, "time", 4f, "easetype", iTween.EaseType.easeInQuint,"onupdate","timeScaleCallBack","ignoretimescale", true));
	}
	
	void timeScaleCallBack(float value)
	{
		// Every ambience source gets the same pitch, which rises from 0.3 back to 1 as the tween
		// runs.
		for(int i=0;i<ambience.Length;i++)
			ambience[i].pitch = value;
	}
	
	public void changeMusicVolume(float vol)
	{
		musicAudioSource.volume = vol;
	}
	
	
	public void openShop(int shopID)
	{
		// Shop 1 shows the first arrow and hides all bows, 2 does the reverse, and 0 hides both.
		// Any other ID leaves the models unchanged but still resets both indices.
		if(shopID == 1)
		{
			disableObject(arrows,0);
			disableObject(bows,-1);
		}
		else if(shopID == 2)
		{
			disableObject(arrows,-1);
			disableObject(bows,0);
		}
		else if(shopID == 0)
		{
			disableObject(arrows,-1);
			disableObject(bows,-1);
		}
		
		selectedArrow = 0;
		selectedBow = 0;
	}
	
	public void updateCoins()
	{
		// A missing key gives a starting balance of 300.
		playerCoins = PlayerPrefs.GetInt("Coins",300);
		_GM.coinsMainMenu.text = playerCoins.ToString();
	}
	
	public void giveMeCash()
	{
		playerCoins = PlayerPrefs.GetInt("Coins",300);
		// Adds 1000 to the saved balance and shows the new total; for example, 300 becomes 1300.
		PlayerPrefs.SetInt("Coins",playerCoins+1000);
		
		_GM.coinsMainMenu.text = (playerCoins+1000).ToString();
		
	}

	
	public void selectArrowOrBow(bool isArrow)
	{
		if(isArrow)
		{
			PlayerPrefs.SetInt("PlayerArrow",selectedArrow);
			_PB.setupArrowsAndBows();
		}
		else
		{
			
			PlayerPrefs.SetInt("PlayerBow",selectedBow);
			_PB.setupArrowsAndBows();
		}
		
		// Both lists are hidden after any selection, whichever type was chosen.
		disableObject(arrows,-1);
		disableObject(bows,-1);
	}
	
	/// <summary>
	/// Arrows cost index times 1500 and bows cost index times 3700. For example, arrow 2 costs 3000
	/// and bow 3 costs 11100. The balance must be at least the price.
	/// </summary>
	public void buyArrowOrBow(bool isArrowToBuy)
	{
		playerCoins = PlayerPrefs.GetInt("Coins",300);
		
		
		
		// Hides the parent of the first bow for either purchase type, so bows must not be empty.
		bows[0].transform.parent.gameObject.SetActive(false);
		
		if(isArrowToBuy)
		{
			// An exact balance is enough: 3000 coins buy arrow 2 and leave 0.
			if(playerCoins>=selectedArrow*1500)
			{
				PlayerPrefs.SetInt("Coins",playerCoins-selectedArrow*1500);
				popup.SetActive(true);
				popupText.text ="item purchased, select to use in hunt.";
				
				
				BuyOrSelectArrowButtons[0].SetActive(false);
				BuyOrSelectArrowButtons[1].SetActive(true);
				
				// The unlock flag is keyed by index, for example "ArrowLock2"; the browse methods
				// read it to choose between the buy and select buttons.
				PlayerPrefs.SetInt("ArrowLock"+selectedArrow,1);
				
				// Re-reads the balance just saved so the menu label shows it.
				updateCoins();
				_PB.setupArrowsAndBows();
			}
			else
			{
				popup.SetActive(true);
				popupText.text ="You do not have enough coins, play more hunts to earn coins.";
			}	
			
		}
		else
		{
			if(playerCoins>=selectedBow*3700)
			{
				PlayerPrefs.SetInt("Coins",playerCoins-selectedBow*3700);
				
				popup.SetActive(true);
				popupText.text ="item purchased, select to use in hunt.";
				BuyOrSellBowButtons[0].SetActive(false);
				BuyOrSellBowButtons[1].SetActive(true);
				
				PlayerPrefs.SetInt("BowLock"+selectedBow,1);
				updateCoins();
				_PB.setupArrowsAndBows();
			}
			else
			{
				popup.SetActive(true);
				popupText.text ="You do not have enough coins, play more hunts to earn coins.";
			}
		}
	}
	
	
	public void ArrowNextPrevious(bool isNext)
	{
		
		
		if(isNext)
		{
			// Stops at the last index, so pressing next there does nothing.
			if(selectedArrow<arrows.Length-1)
			{
				selectedArrow++;
				disableObject(arrows,selectedArrow);
				// The bonus is 5 percent per index; arrow 3 shows "15% more damage.".
				ArrowDetails.text = (selectedArrow*5).ToString()+"% more damage.";
				if(selectedArrow != 0)
				{
				// A missing flag reads as 0, meaning still locked.
				int arrowLock = PlayerPrefs.GetInt("ArrowLock"+selectedArrow,0);
				print(arrowLock);
				if(arrowLock==1)
				{
				
					BuyOrSelectArrowButtons[0].SetActive(false);
					BuyOrSelectArrowButtons[1].SetActive(true);
				}
				else
				{
					BuyOrSelectArrowButtons[0].SetActive(true);
					BuyOrSelectArrowButtons[1].SetActive(false);
					ArrowAndBowBuyButtonText[0].text =(selectedArrow*1500).ToString();
				}
				}
				else
				{
					// The default arrow is always owned, so only the select button is shown.
					BuyOrSelectArrowButtons[0].SetActive(false);
					BuyOrSelectArrowButtons[1].SetActive(true);
					ArrowDetails.text ="Default";
				}
			}
		}
		else
		{
			if(selectedArrow>0)
			{
				selectedArrow--;
				disableObject(arrows,selectedArrow);
				ArrowDetails.text = (selectedArrow*5).ToString()+"% more damage.";
				if(selectedArrow != 0)
				{
					print(selectedArrow);
				int arrowLock = PlayerPrefs.GetInt("ArrowLock"+selectedArrow,0);
				if(arrowLock==1)
				{
					BuyOrSelectArrowButtons[0].SetActive(false);
					BuyOrSelectArrowButtons[1].SetActive(true);
				}
				else
				{
					BuyOrSelectArrowButtons[0].SetActive(true);
					BuyOrSelectArrowButtons[1].SetActive(false);
					ArrowAndBowBuyButtonText[0].text =(selectedArrow*1500).ToString();
				}
				}
				else
				{
					BuyOrSelectArrowButtons[0].SetActive(false);
					BuyOrSelectArrowButtons[1].SetActive(true);
					ArrowDetails.text ="Default";
				}
			}
		}
	}
	
	
	public void bowNextPrevious(bool isNext)
	{
		if(isNext)
		{
			// Works like the arrow browsing, at 3 percent and 3700 coins per index; bow 2 shows
			// "6% more power and damage." and costs 7400.
			if(selectedBow<bows.Length-1)
			{
				selectedBow++;
				disableObject(bows,selectedBow);
				BowDetails.text = (selectedBow*3).ToString()+"% more power and damage.";
				if(selectedBow != 0)
				{
				int bowLock = PlayerPrefs.GetInt("BowLock"+selectedBow,0);
				
				if(bowLock==1)
				{	
					BuyOrSellBowButtons[0].SetActive(false);
					BuyOrSellBowButtons[1].SetActive(true);
				}
				else
				{
					BuyOrSellBowButtons[0].SetActive(true);
					BuyOrSellBowButtons[1].SetActive(false);
					ArrowAndBowBuyButtonText[1].text =(selectedBow*3700).ToString();
				}
				}
				else
				{
					BuyOrSellBowButtons[0].SetActive(false);
					BuyOrSellBowButtons[1].SetActive(true);
					BowDetails.text ="Default";
				}
			}
		}
		else
		{
			if(selectedBow>0)
			{
				selectedBow--;
				disableObject(bows,selectedBow);
				BowDetails.text = (selectedBow*3).ToString()+"% more power and damage.";
				if(selectedBow != 0)
				{
				int bowLock = PlayerPrefs.GetInt("BowLock"+selectedBow,0);
				if(bowLock==1)
				{
					BuyOrSellBowButtons[0].SetActive(false);
					BuyOrSellBowButtons[1].SetActive(true);
				}
				else
				{
					BuyOrSellBowButtons[0].SetActive(true);
					BuyOrSellBowButtons[1].SetActive(false);
					ArrowAndBowBuyButtonText[1].text =(selectedBow*3700).ToString();
				}
				}
				else
				{
					BuyOrSellBowButtons[0].SetActive(false);
					BuyOrSellBowButtons[1].SetActive(true);
					BowDetails.text ="Default";
				}
			}
		}
	}
	
	void disableObject(GameObject[] objs,int indexToActive)
	{
		// Hides every element first, so at most one stays visible.
		for(int i=0;i<objs.Length;i++)
		{
			objs[i].SetActive(false);
		}
		
		// A negative index leaves everything hidden; any other index must be below the array
		// length.
		if(indexToActive>-1)
			objs[indexToActive].SetActive(true);
	}
	
}
