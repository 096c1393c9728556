using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	// The game keeps its state in statics and PlayerPrefs: each test starts from a clean one
	public GameTests ()
	{
		Host.Reset();
		GoogleIAB.owned.Clear();
		foreach (FieldInfo f in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
			f.SetValue(null, null);
		StaticVariables.titleCam = true;
		Console.SetOut(output);
	}

	public void Dispose () { Console.SetOut(console); }

	[Fact]
	public void LockedLevelLoadsNothingAndLevelOneGoesToCarSelection ()
	{
		string loaded = null;
		Host.BuildScene = name => loaded = name;
		ClickEventManager.CheckGUIClick("Lvl02");
		Host.Frame(0.02f);
		Assert.Null(loaded);
		ClickEventManager.CheckGUIClick("Lvl01");
		Host.Frame(0.02f);
		Assert.Equal("Level01", StaticVariables.levelSelected);
		Assert.Equal("CarSelection", LoadingGame.levelNameLoad);
		Assert.Equal("LoadingGame", loaded);
	}
}
