// Stand-in for the ad service: writes which ad it would show, and shows none once the no-ads purchase
// is recorded.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd (GameState state)
	{
		if (PlayerPrefs.GetString("NoAdsDone") != "true") Debug.Log("ad: " + state);
	}

	public void ShowMoreGamesNew () { Debug.Log("ad: more games"); }
}
