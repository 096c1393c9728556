using UnityEngine;

public class CarSelection : MonoBehaviour {

	public static CarSelection CarChoice;
	public GameObject[] cars;		// Car models in the scene, each named after its car prefab
	int shown;

	// Use this for initialization
	void Start () {
		CarChoice = this;
		Show(0);
	}

	// Update is called once per frame
	void Update () {
		RaycastHit carHit;
		// Tapping the shown car starts the chosen level; the first car is free, car n needs n unlocked cars
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out carHit)
			&& carHit.transform.gameObject == cars[shown])
		{
			if (shown == 0 || PlayerPrefs.GetInt(GameEnumCars.UnlockedCars) >= shown + 1)
			{
				LoadingGame.levelNameLoad = StaticVariables.levelSelected;
				Application.LoadLevel("LoadingGame");
			}
			else print("Car " + cars[shown].name + " is locked");
		}
	}

	public void CarNext () {
		Show((shown + 1) % cars.Length);
	}

	public void CarPrev () {
		Show((shown + cars.Length - 1) % cars.Length);
	}

	void Show (int index) {
		shown = index;
		for (int i = 0; i < cars.Length; i++)
			cars[i].SetActive(i == shown);
		StaticVariables.carSelected = cars[shown].name;
	}
}
