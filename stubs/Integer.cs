// Stand-ins for the publisher's helpers: the in-app sku list that the game hands over, and the phone's
// share sheet.
using UnityEngine;

public class IntegerInApps
{
	public static readonly IntegerInApps Instance = new IntegerInApps();
	public string[] allSkus;
}

public static class IntegerMoreGames
{
	public static void Share () { Debug.Log("share: the phone's share sheet would open"); }
}
