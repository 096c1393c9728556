/*
 * Animates the level-fail screen: the four buttons slide one after another to fixed viewport
 * positions, the Failed banner moves along z, and a fail-state ad is requested on start.
 */
using UnityEngine;

public class LevelFailScript : MonoBehaviour {

	public GUITexture Btn_Home;
	public GUITexture Btn_Retry;
	public GUITexture Btn_NextLevel;
	public GUITexture Btn_MoreGames;

	public GameObject Failed;

	void Start ()
	{
		// The delays step from 0.3 to 0.6 seconds, so the buttons arrive in turn, Home first and
		// More Games last.
		iTween.MoveTo(Btn_Home.gameObject, iTween.Hash("x",0.35f,"y",0.25f,
			"delay",0.3, "time", 1, "easetype", iTween.EaseType.easeInOutQuint));

		iTween.MoveTo(Btn_Retry.gameObject, iTween.Hash("x",0.48f,"y",0.5f,
			"delay",0.4, "time", 1, "easetype", iTween.EaseType.easeInOutQuint));
		
		iTween.MoveTo(Btn_NextLevel.gameObject, iTween.Hash("x",0.48f,"y",0.32f,
			"delay",0.5, "time", 1, "easetype", iTween.EaseType.easeInOutQuint));
		
		iTween.MoveTo(Btn_MoreGames.gameObject, iTween.Hash("x",0.62f,"y",0.25f,
			"delay",0.6, "time", 1, "easetype", iTween.EaseType.easeInOutQuint));

		// This tween has no delay, so the banner moves while the buttons are still waiting.
		iTween.MoveTo(Failed.gameObject, iTween.Hash("z",-0.2,
		                                             "delay",0, "time", 1,
		                                             "easetype", iTween.EaseType.easeInOutElastic));

		// The name is passed as a string, so renaming levelFailAd breaks this call without any
		// error at build time.
		Invoke("levelFailAd", 2);

		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}

	void levelFailAd()
	{
		if(Application.platform == RuntimePlatform.Android)
		{

		}
	}

	void Update ()
	{
	
	}
}
