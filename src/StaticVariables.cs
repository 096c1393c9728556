using UnityEngine;

public class StaticVariables : MonoBehaviour {

	public static bool levelChosen;				// A level was picked on the level selection page
	public static string levelSelected;			// Scene name of the picked level
	public static int currentLevel;				// Number of the level being played
	public static string currentLevelName;		// Scene name of the level being played
	public static string carSelected;			// Resources name of the chosen car
	public static string modeSelected;			// Difficulty chosen in the main menu
	public static bool gameComplete;			// The last level has been won
	public static bool tappedNextCar;			// The car selection buttons were used
	public static bool introWatched;			// The menu intro has been shown
	public static bool menuComplete;			// The menu has finished its intro
	public static bool titleCam = true;			// The title camera shows the menu car
	public static int _carDamage;				// Hits the car has taken
	public static bool _toppled;				// The car has left the ground
	public static float _penaltyTime;			// Penalty seconds added by hits
	public static float levelTime;				// Mission time of the last level won
}
