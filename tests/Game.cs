// Drives the example's scenes through its typed commands, as a user's session does.
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>Starts the program anew on a 1024x768 screen: the save cleared unless kept, and the
	/// static fields that no script resets as a new process has them.</summary>
	public static void Launch(string scene = "Garage", bool keepSave = false)
	{
		if (!keepSave)
			PlayerPrefs.DeleteAll();
		Screen.width = 1024;
		Screen.height = 768;
		JCBridge.purchaseFlag = JCBridge.inAppRequest = JCBridge.inAppResponse = 0;
		Monitor.currentPower = Monitor.isPaused = 0;
		Store.paid = false;
		SmoothFollowCopy.zCor = 10;
		VehicleDisplayRotation.navigate = VehicleDisplayRotation.navigateBackUp = 0;
		Scenes.Load(scene);
		PlayerLoop.Frame();
	}

	/// <summary>A first launch that seeds the save, the coins earned elsewhere, then the launch that uses them.</summary>
	public static void LaunchWithCoins(int coins)
	{
		Launch();
		PlayerPrefs.SetInt("TotalCoins", coins);
		Launch(keepSave: true);
	}

	/// <summary>Runs typed commands; returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string command in commands)
			Host.Run(command, output);
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class
	{
		return PlayerLoop.objects.Find(go => go.name == name).GetComponent<T>();
	}

	public static VehicleDisplayRotation Display
	{
		get { return Get<VehicleDisplayRotation>("Turntable"); }
	}
}
