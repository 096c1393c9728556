using UnityEngine;
using System.Collections;
/// <summary>
/// Main menu controller: skips the intro to the final car pose, animates the menu in, and maps
/// clicks or button calls to a difficulty before loading the loading scene.
/// </summary>
public class IntroManager : MonoBehaviour {
	/// <summary>
	/// IntroManager is a script to controll the position of the camera in navigating the main menu,
	/// we also controlled the animation in this script, added sounds where needed for the main menu,
	/// and due for expreriment to controll the main menu pointing and clicking option.
	/// </summary>

	public GameObject carFinish;			// Variable Declared for the GameObject (The Car with Final Position)
	public GameObject carStart;				// Variable Declared for the GameObject (The Car with Start Position of Start Screen)
	public GameObject beginner;				// Variable Declared for the GameObject (Barricade Cone 1 is renamed for Beginner)
	public GameObject advantage;			// Variable Declared for the GameObject (Barricade Cone 2 is renamed for Advantage)
	public GameObject extreme;				// Variable Declared for the GameObject (Barricade Cone 3 is renamed for Extreme Mode Main Menu)

	bool fall;				// Variable Declared for the Boolean

	public GameObject Choices;				// Variable Declared For the GameObject (Choices)
	public GameObject skipCam;				// Variable Declared For the GameObject (SkipCam)
	public GameObject carFinishPosi;		// Variable Declared For the GameObject (Car Finish Position)
	public Rigidbody finishCar;				// Variable Declared For the Rigidbody (Final Position of the Car for RigidBody)

	public GameObject FollowCamera;			// Variable Declared For the GameObject (Follow Camera which is attached in the car)
	public GameObject CinematicCamera;		// Variable Declared For the GameObject (Cinematic Camera which is attached in the car)
	public GUITexture Btn_Settings;			// Variable Declared for the Mutiple Singe GUITexture
	public GUITexture Btn_Store;			// Variable Declared for the Mutiple Singe GUITexture
	public GUITexture Btn_MoreGames;		// Variable Declared for the Mutiple Singe GUITexture

	bool done;				// Variable Declared for the Boolean

	public GameObject settingsPage;			// Variable Declared for the GameObject (Settings Page)
	public GameObject storePage;			// Variable Declared for the GameObject (Store Page)

	public static IntroManager introManagerScript;							// Variable Declared for Static GameObject (IntroManager Script)

	public GameObject _dustBeg;				// Variable Declared for the GameObject (Beginner's Dust)
	public GameObject _dustAdv;				// Variable Declared for the GameObject (Advance's Dust)
	public GameObject _dustExt;				// Variable Declared for the GameObject (Extreme's Dust)
	public GameObject _impactCone1;			// Variable Declared for the GameObject (Extreme's Cone to add more physics)
	public GameObject _impactCone2;			// Variable Declared for the GameObject (Advance's Cone to add more physics)

	Vector3 Btn_Settings_Posi;				// Variable Declared for the Vector 3 Btn_Setings_Posi

	Vector3 Btn_Store_Posi;					// Variable Declared for the Vector 3 Btn_Store_Posi

	Vector3 Btn_MoreGames_Posi;				// Variable Declared for the Vector 3 Btn_MoreGames_Posi

	public AudioClip _fallSound;			// Variable Declared for the Fall Sound of the Cones

	public GUITexture Title_Drive;			// Variable Declared for the Multiple Singe GUITexture
	public GUITexture Title_Cars;			// Variable Declared for the Multiple Singe GUITexture
	public GUITexture Title_Panel;			// Variable Declared for the Multiple Singe GUITexture
	public GUITexture Btn_Biginer;			// Variable Declared for the Multiple Singe GUITexture
	public GUITexture Btn_Advanced;			// Variable Declared for the Multiple Singe GUITexture
	public GUITexture Btn_Extreme;			// Variable Declared for the Multiple Singe GUITexture

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		// introWatched is set true just before the check below, so that branch always runs and the
		// intro is always skipped in Start.
		StaticVariables.introWatched = true;		// For controlling the GameObject and other variables that executed in one time
		done = false;								// Boolean for Executed Done in one time
		fall = false;								// Boolean for Executed Done in one time

		introManagerScript = this;
		StaticVariables.menuComplete = false;

		Btn_Settings_Posi = Btn_Settings.transform.position;						// Getting the position for Settings
		Btn_Store_Posi = Btn_Store.transform.position;								// Getting the position for Store
		Btn_MoreGames_Posi = Btn_MoreGames.transform.position;						// Getting the position for MoreGames

		settingsPage.gameObject.SetActive(false);									// For controlling the settings Page visibility
		storePage.SetActive(false);													// For controlling the store Page visibility

		if(StaticVariables.introWatched)										
		{
			StaticVariables.introWatched = true;
			carFinish.SetActive(true);
			carStart.SetActive(false);

			// Local position and rotation of the marker are used as world values, which only match
			// while the marker has no transformed parent.
			carFinish.transform.position = carFinishPosi.transform.localPosition;  // Getting the position of where will be the car
			carFinish.transform.rotation = carFinishPosi.transform.localRotation; // Getting rotation of the car

			skipCam.SetActive(true);												// Controlling  here for the skiping button based on the state of two conditions

			Destroy(FollowCamera);													// Destroy the FollowCamera
			Destroy(CinematicCamera);												// Destoy the Cinematic Camera
		}

		PromiseAdsManager.Instance.ShowAd(GameState.MENU);
	}
	
	// Update is called once per frame
	void Update () {

		// menuComplete acts as the one-time trigger: fall latches it, then done guards MenuIn so
		// the animation starts only once.
		if(StaticVariables.menuComplete)  // Condition for the fall
			if(!fall)									// Condition for the typical one time execution
				{
					StaticVariables.introWatched = true;
					fall = true;

					print("No More isKinematic");
					StartCoroutine(BeginnerDrop(0));
					StartCoroutine(AdvanceDrop(0.2f));
					StartCoroutine(ExtremeDrop(0.4f));
				}

		if(fall)											// Condition for the typical one time execution
			if(!done)
			{
				MenuIn();								// Inner method to execute the main menu in animation
				done = true;							// To make sure that the MenuIn animation done in one time	
			}

		// A release of the first mouse button both ends the intro, if still running, and tests for
		// a mode choice in the same frame.
		if(Input.GetMouseButtonUp(0))										 // Condition for Mouse Button
			{
				if(!StaticVariables.menuComplete)
				{

				StaticVariables.introWatched = true;				// Animation for Skip button for the Car with with Finished Position
				carFinish.SetActive(true);
				carStart.SetActive(false);

				carFinish.transform.position = carFinishPosi.transform.localPosition;
				carFinish.transform.rotation = carFinishPosi.transform.localRotation;
				
				skipCam.SetActive(true);

				Destroy(FollowCamera);
				Destroy(CinematicCamera);

				StaticVariables.menuComplete = true;
				}



				#region RaycastHit

				// Raycasting method for each level
			RaycastHit rayHit; 										// Declared the variable
			Ray menuRay= Camera.main.ScreenPointToRay(Input.mousePosition);

			// Clicks are ignored while the settings or store page is open, so the cones under them
			// cannot be picked.
			if(Physics.Raycast(menuRay, out rayHit) &&										// Condition
                     !settingsPage.gameObject.activeInHierarchy &&							// Condition
                     !storePage.gameObject.activeInHierarchy)								// Condition
				{
						// The cones are matched by object name, so renaming them in the scene
						// breaks selection.
						if(rayHit.transform.name == "Beginner" && rayHit.transform.gameObject.activeInHierarchy)
					{	// If the name of the Box is Beginer then execute inside the condition
						
						print("Benginner");

						iTween.RotateAdd(beginner.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
								"easetype", iTween.EaseType.linear)); // Rotate the box or cone for the animation purpose

						StaticVariables.modeSelected = "Beginner";
						LoadingGame.levelNameLoad = "LevelSelection";
						StartCoroutine(SelectMode(0.5f));
						// Returning stops further name checks after a mode has been chosen.
						return;
					}

						if(rayHit.transform.name == "Advanced" && rayHit.transform.gameObject.activeInHierarchy)
					
					{ // If the name of the Box is Advance then execute inside the condition
						print("advanced");
						iTween.RotateAdd(advantage.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
							                        "easetype", iTween.EaseType.linear));
						// The mode string stored here is "Advance", not the object name
						// "Advanced"; code reading modeSelected must use these exact strings.
						StaticVariables.modeSelected = "Advance";
						LoadingGame.levelNameLoad = "LevelSelection";
						StartCoroutine(SelectMode(0.5f));
						return;
					}

						if(rayHit.transform.name == "Extreme" && rayHit.transform.gameObject.activeInHierarchy)	
					{ // If the name of the Box is Expert then execute inside the condition
						print("Expert");
						iTween.RotateAdd(extreme.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
							                        "easetype", iTween.EaseType.linear));

						StaticVariables.modeSelected = "Extreme";
						LoadingGame.levelNameLoad = "LevelSelection";
						StartCoroutine(SelectMode(0.5f));
						return;
					}
				}
				#endregion
		}
	}


	// Simulation of RaycastHit for iPhone handy device
	public void Btn_BeginerFn()
	{
		print("Benginner");
		
		iTween.RotateAdd(beginner.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
		                                                                "easetype", iTween.EaseType.linear)); // Rotate the box or cone for the animation purpose
		
		StaticVariables.modeSelected = "Beginner";
		LoadingGame.levelNameLoad = "LevelSelection";
		StartCoroutine(SelectMode(0.5f));
		
	}
	
	// If the name of the Box is Advance then execute inside the condition
	public void Btn_AdvancedFn()
	{
		print("advanced");
		
		iTween.RotateAdd(advantage.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
		                                                     "easetype", iTween.EaseType.linear));
		
		StaticVariables.modeSelected = "Advance";
		LoadingGame.levelNameLoad = "LevelSelection";
		StartCoroutine(SelectMode(0.5f));
	}

	// If the name of the Box is Expert then execute inside the condition
	public void Btn_ExtremeFn()
	{
		print("Expert");
		iTween.RotateAdd(extreme.gameObject, iTween.Hash("x",20,"delay", 0,"time",0.5,
		                                                    "easetype", iTween.EaseType.linear));
		
		StaticVariables.modeSelected = "Extreme";
		LoadingGame.levelNameLoad = "LevelSelection";
		StartCoroutine(SelectMode(0.5f));
	}

	public void CarFinish() // Method for SkipCam which assigned to just a button
	{
		carFinish.gameObject.SetActive(true);
	}


	IEnumerator SelectMode(float sec)
	{
		// The half-second wait matches the cone tilt time so the rotation finishes before the
		// scene change.
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("LoadingGame");
	}

	/// <summary>
	/// Brings the titles to half alpha and slides the buttons in, staggered by their delays.
	/// </summary>
	public void MenuIn()
	{
		iTween.FadeTo(Title_Panel.gameObject, iTween.Hash("alpha",0.5,"time",0.5,
			"delay",0.25, "easetype", iTween.EaseType.linear));					// FadeTo animation for the title_Panel

		iTween.FadeTo(Title_Drive.gameObject, iTween.Hash("alpha",0.5,"time",0.5,
			"delay",0.5, "easetype", iTween.EaseType.linear));					// FadeTo animation for the title_Drive

		iTween.FadeTo(Title_Cars.gameObject, iTween.Hash("alpha",0.5,"time",0.5,
			"delay",0.75, "easetype", iTween.EaseType.linear));					// FadeTo animation for the title_Cars
		

		// Positions are in GUITexture viewport units, where 0 to 1 spans the screen.
		iTween.MoveTo(Btn_Settings.gameObject, iTween.Hash("x",.625f,"y",0.025f, "delay",1.25,
			"time",1, "easetype", iTween.EaseType.easeInOutSine));					// MoveTo animation for Btn_Settings

		iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x",0.725f,"y",0.025f, "delay",1.5,
			"time",1, "easetype", iTween.EaseType.easeInOutSine));					// MoveTo animation for Btn_Store

		iTween.MoveTo(Btn_MoreGames.gameObject, iTween.Hash("x",0.825f,"y",.025, "delay",1.75,
			"time",1, "easetype", iTween.EaseType.easeInOutSine));					// MoveTo animation for Btn_MoreGames

		iTween.MoveTo(Btn_Biginer.gameObject, iTween.Hash("x",0.09,"delay",0,
			"time",1.25, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Beginer

		iTween.MoveTo(Btn_Advanced.gameObject, iTween.Hash("x",0.09,"delay",0.2,
			"time",1.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Advanced

		iTween.MoveTo(Btn_Extreme.gameObject, iTween.Hash("x",0.09,"delay",0.4,
			"time",1.75, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Extreme
	}

	public void MenuOut()
	{
		iTween.FadeTo(Title_Panel.gameObject, iTween.Hash("alpha",0,"time",0.5,
			"delay",0, "easetype", iTween.EaseType.linear));						// FadeTo animation for the title_Panel
		
		iTween.FadeTo(Title_Drive.gameObject, iTween.Hash("alpha",0,"time",0.5,
			"delay",0, "easetype", iTween.EaseType.linear));						// FadeTo animation for the title_Drive
		
		iTween.FadeTo(Title_Cars.gameObject, iTween.Hash("alpha",0,"time",0.5,
			"delay",0, "easetype", iTween.EaseType.linear));						// FadeTo animation for the title_Cars
		
		// An x of 1.5 or -1 moves the buttons past the screen edges.
		iTween.MoveTo(Btn_Settings.gameObject, iTween.Hash("x",1.5f,"y",.025, "delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Settings
		
		iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x",1.5f,"y",.025f, "delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Store
		
		iTween.MoveTo(Btn_MoreGames.gameObject, iTween.Hash("x",1.5f,"y",.025f, "delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_MoreGames
		
		iTween.MoveTo(Btn_Biginer.gameObject, iTween.Hash("x",-1,"delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Beginer
		
		iTween.MoveTo(Btn_Advanced.gameObject, iTween.Hash("x",-1,"delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Advanced
		
		iTween.MoveTo(Btn_Extreme.gameObject, iTween.Hash("x",-1,"delay",0,
			"time",0.5, "easetype", iTween.EaseType.easeInOutSine));				// MoveTo animation for Btn_Extreme
	}

	public void SettingsPage()	// Method assigned to the button for settings page
	{
		settingsPage.gameObject.SetActive(true);
	}

	public void StorePage()	// Method assigned to the button for store page
	{
		storePage.SetActive(true);
	}

	/// <summary>
	/// Lowers a cone, then iTween calls the named Gravity method on this object when the move ends.
	/// </summary>
	IEnumerator BeginnerDrop(float bsec) 		// One time testing > delay in to the droping animation
	{
		yield return new WaitForSeconds(bsec);
	
			iTween.MoveTo(beginner.gameObject, iTween.Hash("y",28.74619,"time",1.5,
				"local", true, "easetype", iTween.EaseType.easeInSine,
				"oncomplete","GravityBeginner","oncompletetarget",this.gameObject));
	}

	IEnumerator AdvanceDrop(float asec) 		// One time testing > delay in to the droping animation
	{
		yield return new WaitForSeconds(asec);
		
		iTween.MoveTo(advantage.gameObject, iTween.Hash("y",28.74619,"time",1.5,
			"local", true, "easetype", iTween.EaseType.easeInSine,
			"oncomplete","GravityAdvance","oncompletetarget",this.gameObject));
	}

	IEnumerator ExtremeDrop(float esec) 		// One time testing > delay in to the droping animation
	{
		yield return new WaitForSeconds(esec);
		
		iTween.MoveTo(extreme.gameObject, iTween.Hash("y",28.74619,"time",1.5,
			"local", true, "easetype", iTween.EaseType.easeInSine,
			"oncomplete","GravityExtreme","oncompletetarget",this.gameObject));
	}

	void GravityBeginner() // Using the Unity method to execute gravity rules
	{
		AudioSource.PlayClipAtPoint(_fallSound,  Vector3.zero);
		_dustBeg.SetActive(true);
	}

	void GravityAdvance() // Using the Unity method to execute gravity rules

	{
		AudioSource.PlayClipAtPoint(_fallSound,  Vector3.zero);
		// Each impulse pushes the extra cone backwards along z by 3 units to scatter it on
		// landing.
		_impactCone2.rigidbody.AddForce(Vector3.forward * -3f, ForceMode.Impulse);
		_dustAdv.SetActive(true);
	}
	
	void GravityExtreme() // Using the Unity method to execute gravity rules
	                                  
	{
		AudioSource.PlayClipAtPoint(_fallSound,  Vector3.zero);
		_impactCone1.rigidbody.AddForce(Vector3.forward * -3f, ForceMode.Impulse);
		_dustExt.SetActive(true);
	}
}
