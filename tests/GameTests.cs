// The game's jobs (shared/DESIGN.md, 1 to 16), run as the host runs them: scenes from its builder, typed lines.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter log = new StringWriter();

	// A new install: no prefs, a new GameManager, the host started on the main menu.
	public GameTests()
	{
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PlayerPrefs.DeleteAll();
		Input.touches.Clear();
		Input.mouseHeld = PlayerLoop.quit = false;
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Console.SetOut(log);
		Host.Start();
	}

	static void Type(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	static GameObject Named(string name) { return Host.Named(name); }
	static Vector3 Local(string name) { return Named(name).transform.localPosition; }
	static bool Exists(string name) { return PlayerLoop.objects.Any(o => o.name == name); }
	static WheelCollider Wheel(string name) { return Named(name).GetComponent<WheelCollider>(); }
	static Controlls Controlls { get { return Named("Controlls").GetComponent<Controlls>(); } }

	// From the menu through the track selection into the level, as a player goes.
	static void Level(int track, int mode)
	{
		if (track > 1)
			PlayerPrefs.SetInt("trackcounter", track);
		Type("frames 1", "send MainMenu SelectMode " + mode, "frames 1", "send Selection SelectTrack " + track, "frames 2");
	}

	[Fact]
	public void WalkerWalksToItsDestinationTurnsRoundAndWalksBack()
	{
		Type("frames 155");
		Assert.Equal(180f, Named("Walker").transform.eulerAngles.y);
		Assert.InRange(Named("Walker").transform.position.x, 9.5f, 10f);
		Type("frames 150");
		Assert.Equal(360f, Named("Walker").transform.eulerAngles.y);
		Assert.InRange(Named("Walker").transform.position.x, 0f, 0.5f);
	}
}
