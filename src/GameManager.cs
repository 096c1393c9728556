/*
 * Runs one driving level. On load it spawns the selected car at the start marker, hides the
 * effects and the penalty banner, and reads the level number from the scene name. It also adds VLC
 * to each child of the VLC object. Other scripts report hits through the static gameManager
 * instance by calling Crash, which counts damage, adds penalties and ends the level through
 * LevelFail. LevelWin saves progress and loads the win scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	public static GameManager gameManager;

	GameObject _Penalty;
	public GameObject explosion;
	public GameObject smoke1;
	public GameObject playAreaUI;
	Transform startPosition;
	GameObject playerCar;
	GameObject carModel01,carModel02,carModel03,carModel04,carModel05;

	string levelname;

	public GameObject HelpPopUp;

	/// <summary>
	/// Count of non-explosion hits in this level; Crash reacts only to the values 1, 2 and 3.
	/// </summary>
	private float _damage;

	public AudioClip Explosion;
	public AudioClip BackgroundSound;
	public AudioClip vlcSound;
	public AudioClip _parkcomplete;

	GameObject _vlcs;

	public bool crashedCar;

//-------------------------------------------------------

	void OnEnable ()
	{
		if(gameManager == null) gameManager = this;

		BackgroundSound = Resources.Load("BGSOUND") as AudioClip;
		vlcSound = Resources.Load("OBJECT HIT SOUND") as AudioClip;
		_parkcomplete = Resources.Load("PARK SOUND") as AudioClip;

	}

	void OnDisable ()
	{
		if(gameManager != null) gameManager = null;
	}

	void Awake ()
	{
		if(Application.loadedLevelName == "Level01")
		{
			HelpPopUp = GameObject.Find("HelpPopUp");
			print("Enter help");
		}
		else HelpPopUp = null;

		playAreaUI = GameObject.Find("PlayAreaControls");

		startPosition = GameObject.Find("StartPosition").transform;
		// The prefab path comes from StaticVariables.carSelected; the car takes the marker's local
		// position but its world rotation.
		playerCar = Instantiate(Resources.Load(StaticVariables.carSelected), 
				startPosition.localPosition, Quaternion.identity) as GameObject;
		playerCar.transform.rotation = startPosition.rotation;

		explosion = GameObject.Find("Explosion");
		smoke1 = GameObject.Find("Fire (Complex)");

		_Penalty = GameObject.Find("PenaltyTime");

		explosion.gameObject.SetActive(false);
		smoke1.gameObject.SetActive(false);

		if(Application.platform == RuntimePlatform.Android)
		{

		}
	}

	void Start ()
	{

		_Penalty.gameObject.SetActive(false);
		_damage = 0;

		StaticVariables.menuComplete = false;

		levelname = Application.loadedLevelName;
		// Takes the text after the fifth character, so Level01 gives 1; a scene name with no
		// integer there makes int.Parse throw.
		StaticVariables.currentLevel = int.Parse(levelname.Substring(5));

		crashedCar = false;

		StaticVariables.currentLevelName = levelname;

		_vlcs = GameObject.Find("VLC");
		for(int i = 0; i < _vlcs.transform.childCount; i++)
		{
			_vlcs.transform.GetChild(i).gameObject.AddComponent("VLC");
		}

		if(Application.loadedLevelName == "Level01") 
			{
				HelpPopUp.SetActive(true);
				iTween.FadeTo(HelpPopUp.gameObject, iTween.Hash("alpha", 0, "delay", 3,"time",1));
			}

		PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
	}
	
	void Update ()
	{
	}

	
	public void Crash(bool explosionDamage)
	{


		// A hit while toppled ends the level at once; _damage still rises below, but every damage
		// branch requires not toppled, so no penalty is added.
		if(!explosionDamage && StaticVariables._toppled)
		{
			playAreaUI.gameObject.SetActive(false);
			crashedCar = true;
			smoke1.gameObject.SetActive(true);
			LevelFail();
		}

		if(!explosionDamage)
		{
			// For tracking the damage on the car while collide with the new objects
			_damage ++;
			// Each of the first two hits sets the damage level, flashes the penalty banner and
			// adds 15 seconds; the third also fails the level, so three hits add 45 seconds.
			if(_damage == 1 && !StaticVariables._toppled)
			{
				StaticVariables._carDamage = 1;
				_Penalty.gameObject.SetActive(true);
				iTween.FadeTo(_Penalty.gameObject, iTween.Hash("alpha",0.5,"time", 0.5));
				StartCoroutine(PenaltyShow(0.5f));

				StaticVariables._penaltyTime += 15f;
				DamageDisplay._changeDamage.DamageReport();
			}
			else if(_damage == 2 && !StaticVariables._toppled)
			{
				StaticVariables._carDamage = 2;
				_Penalty.gameObject.SetActive(true);
				iTween.FadeTo(_Penalty.gameObject, iTween.Hash("alpha",0.5, "time", 0.5));
				StartCoroutine(PenaltyShow(0.5f));
				
				StaticVariables._penaltyTime += 15f;
				DamageDisplay._changeDamage.DamageReport();
			}
			else if(_damage == 3 && !StaticVariables._toppled)
			{
				StaticVariables._carDamage = 3;
				_Penalty.gameObject.SetActive(true);
				StartCoroutine(PenaltyShow(0.5f));
				
				StaticVariables._penaltyTime += 15f;
				DamageDisplay._changeDamage.DamageReport();

				playAreaUI.gameObject.SetActive(false);
				crashedCar = true;
				smoke1.gameObject.SetActive(true);
				LevelFail();
			}
		}

		// Explosion damage skips the hit count and fails at once, showing the explosion instead of
		// smoke.
		if(explosionDamage)
		{
			playAreaUI.gameObject.SetActive(false);
			crashedCar = true;
			explosion.gameObject.SetActive(true);
			LevelFail();
		}
	}


	public void LevelFail()
	{
		// WaitForSeconds runs on scaled time, so setting the scale to 1 lets the 1.5 second wait
		// finish even if time had been slowed or stopped.
		Time.timeScale = 1;
		StartCoroutine(FailedRetry(1.5f));
	}


	public void LevelWin()
	{
		AudioSource.PlayClipAtPoint(_parkcomplete, Vector3.zero, 0.5f);
		Invoke("After", 0.5f);
	}

void After()
{
	
	// With level 3 won and 2 stored, the unlock count becomes 4; a stored 5 stays, and a missing
	// key reads as 0.
	StaticVariables.levelTime = TimerControl.missionTimer;
	// Winning level n unlocks level n + 1
	if(PlayerPrefs.GetInt(GameEnumCars.UnlockedLevels) < StaticVariables.currentLevel + 1)
		PlayerPrefs.SetInt(GameEnumCars.UnlockedLevels, StaticVariables.currentLevel + 1);

	Application.LoadLevel("LevelWin");
}

void CarSelectionPage()
	{

	}
	
	IEnumerator FailedRetry(float retry)
	{
		yield return new WaitForSeconds(retry);
		Application.LoadLevel("LevelFail");
	}

	IEnumerator PenaltyShow(float sec)
	{
		yield return new WaitForSeconds(sec);
		// Fades the banner back out after the delay; Crash passes half a second.
		iTween.FadeTo(_Penalty.gameObject, iTween.Hash("alpha",0,"time",0.5));
	}
}
