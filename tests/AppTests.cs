/*
 * Runs the app through Scene's text commands and checks screens, sounds, animator flags, text and
 * AdMob calls afterwards. xUnit makes a new instance for each test, so the constructor redirects
 * the console, rebuilds the scene and runs one empty frame before the test body. Values held in
 * static fields, such as PlayerPrefs, infoMenu.touchTime and the AdMob banner flag, outlive
 * Scene.Build, so tests set or reset them as needed. Time counts in frames of 1/60 s, and a click,
 * key or touch lasts one frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The app's screens, tried through the start program's scene and commands.
public class AppTests
{
	/// <summary>
	/// Console output collects here so tests can look for the AdMob lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public AppTests()
	{
		Console.SetOut(output);
		// touchTime is static and would carry over from the previous test.
		infoMenu.touchTime = 0;
		Scene.Build();
		// This startup frame runs every script's Awake and Start, so each test begins on the main
		// menu with the AdMob calls already logged.
		Run("");
	}

	static void Run(params string[] lines)
	{
		foreach (var line in lines) Scene.Run(line);
	}

	static GameObject Get(string name) => Scene.Get(name);
	static string Latin => Get("Latin").GetComponent<TextMesh>().text;
	static float Yaw => Get("CylinderMenu").transform.rotation.eulerAngles.y;

	[Fact]
	public void StartUpShowsTheMainMenuAndKeepsTheEarlierKeyWhenTheLicenceRequestFails()
	{
		// The key is set before a second Build because PlayerPrefs outlives it; volume is zeroed
		// first to show that startup sets it back to 1.
		PlayerPrefs.SetString("appLicenceKey", "earlier");
		Scene.Build();
		Scene.MC.audio.volume = 0;
		Run("", "");
		Assert.Equal("earlier", PlayerPrefs.GetString("appLicenceKey"));
		Assert.Equal("MainMenu", Scene.Screens());
		Assert.Equal(1, Scene.MC.audio.volume);
		Assert.Contains("AdMob: createBanner", output.ToString());
	}

	[Fact]
	public void SoundIconAndItsLargerSquareToggleTheMusicOnceATap()
	{
		// GUI coordinates from the top left of the 1280×720 screen; the second tap, lower and
		// further left, lands only in the icon's larger square.
		Run("click 1206 23");
		Assert.Equal(0, Scene.MC.audio.volume);
		Assert.True(Get("Click").audio.isPlaying);
		Run("click 1140 130");
		Assert.Equal(1, Scene.MC.audio.volume);
	}

	[Fact]
	public void Menu3dOpensTheViewer()
	{
		Run("send Menu3d OnMouseUp");
		Assert.Equal("Viewer", Scene.Screens());
		Assert.True(Get("Click").audio.isPlaying);
	}

	[Fact]
	public void Menu4dOpensARHalfASecondAfterTheFirstTapAndAtOnceLater()
	{
		// 0.4 s is 24 frames, still short of half a second; 0.2 s more makes 36.
		Run("send Menu4d OnMouseUp", "wait 0.4");
		Assert.Equal("MainMenu", Scene.Screens());
		Run("wait 0.2");
		Assert.Equal("ARCamera ARMenu", Scene.Screens());
		Run("click 30 30", "send Menu4d OnMouseUp");
		Assert.Equal("ARCamera ARMenu", Scene.Screens());
	}

	[Fact]
	public void MenuGameOpensTheGameWithoutTheWritingLetter()
	{
		Run("send MenuGame OnMouseUp");
		Assert.Equal("Game WritingMenu", Scene.Screens());
	}

	[Fact]
	public void WritingScreensSwitchAndGoBackToTheMainMenu()
	{
		Run("send MenuGame OnMouseUp", "send MainControl activeWritingHijaiyah");
		Assert.Equal("Game WritingLetter", Scene.Screens());
		Run("send MainControl activeMenuWriting");
		Assert.Equal("Game WritingMenu", Scene.Screens());
		Run("click 130 130");
		Assert.Equal("MainMenu", Scene.Screens());
	}

	[Fact]
	public void ModeButtonAndKeyAFlipEveryMarkerOnce()
	{
		Run("send Menu4d OnMouseUp", "wait 0.6", "click 113 19");
		Assert.False(Scene.MC.hijaiyahActive);
		Assert.True(Get("Animal2").activeInHierarchy);
		Assert.False(Get("Letter2").activeInHierarchy);
		Run("key A");
		Assert.True(Scene.MC.hijaiyahActive);
		Assert.True(Get("Letter0").activeInHierarchy);
		Assert.False(Get("Animal0").activeInHierarchy);
		Run("click 30 30");
		Assert.Equal("MainMenu", Scene.Screens());
	}

	[Fact]
	public void OnlyASwipeInTheBottomStripOrKeyFTurnsTheCylinderMenu()
	{
		Run("send Menu3d OnMouseUp", "key F");
		// eulerAngles lie in [0, 360), so a small negative turn reads as 359 or 356 degrees.
		Assert.Equal(359, Yaw, 1);
		// A swipe at height 400 is outside the strip and turns nothing; one at height 150 turns
		// the menu by about 3 degrees.
		Run("touch Began 640 400", "touch Moved 640 400", "touch Moved 670 400", "touch Ended 670 400");
		Assert.Equal(359, Yaw, 1);
		Run("touch Began 640 150", "touch Moved 640 150", "touch Moved 670 150");
		Assert.Equal(356, Yaw, 0);
		Run("touch Ended 670 150", "wait 5");
		float before = Yaw;
		Run("");
		// Five seconds after release the menu still turns, by 0.01 to 0.5 degrees in one frame.
		Assert.InRange(before - Yaw, 0.01, 0.5);
		Run("click 30 30");
		Assert.Equal("MainMenu", Scene.Screens());
	}

	[Fact]
	public void ShortTapShowsTheChosenLetterAlone()
	{
		Run("send Menu3d OnMouseUp", "send Ba OnMouseUp");
		Assert.Equal(new[] { "Ba3D" }, Scene.letters.Select(l => Get(l + "3D")).Where(g => g.activeInHierarchy).Select(g => g.name));
		Assert.False(Get("Ba3D part3").activeInHierarchy);
		Assert.Equal("Ba", Latin);
		Assert.True(Get("Ba").audio.isPlaying);
		Assert.Equal(new Vector3(0, 1, 3), Get("Effect(Clone)").transform.position);
	}

	[Fact]
	public void DzalKeepsItsFourthPartHamzahAndLamAlifAreSilentAndALongTouchChoosesNothing()
	{
		Run("send Menu3d OnMouseUp", "send Dzal OnMouseUp");
		Assert.True(Get("Dzal3D part3").activeInHierarchy);
		Assert.False(Get("Dzal3D part2").activeInHierarchy);
		Run("send Hamzah OnMouseUp", "send Lam Alif OnMouseUp");
		Assert.Equal("Lam Alif", Latin);
		Assert.False(Get("Hamzah").audio.isPlaying || Get("Lam Alif").audio.isPlaying);
		// A touch held for 16 frames makes the next tap on a letter choose nothing; a fresh Began
		// lets it choose again.
		Run("touch Began 640 150");
		for (int i = 0; i < 15; i++) Run("touch Stationary 640 150");
		Run("send Ba OnMouseUp");
		Assert.Equal("Lam Alif", Latin);
		Run("touch Began 640 150", "send Ba OnMouseUp");
		Assert.Equal("Ba", Latin);
	}

	[Fact]
	public void InfoIconOpensItsPanelAloneAndATapOnTheOpenOneClosesAll()
	{
		Run("send Menu3d OnMouseUp", "click 12 613", "click 120 613");
		Assert.Equal(new[] { false, true, false }, new[] { "Fathah", "Kasrah", "Dhammah" }.Select(n => Get(n).activeSelf));
		Assert.Equal("i", Latin);
		Assert.True(Get("Kasrah").audio.isPlaying);
		Run("click 120 613");
		Assert.False(Get("Kasrah").activeSelf);
		Assert.Equal("a i u", Latin);
		Assert.True(Get("Info").audio.isPlaying);
	}

	[Fact]
	public void EscapeAfterASecondShowsTheInterstitialThenQuits()
	{
		Run("key Escape", "key Escape");
		Assert.DoesNotContain("displayInterstital", output.ToString());
		// Escapes in the first frames do nothing; after 66 more frames (1.1 s) one shows the
		// interstitial, and only a press another 66 frames later quits.
		Run("wait 1.1", "key Escape");
		Assert.Contains("displayInterstital", output.ToString());
		Run("key Escape");
		Assert.False(Application.hasQuit);
		Run("wait 1.1", "key Escape");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TapClosesTheExitPrompt()
	{
		Run("key Escape", "click 600 300", "wait 1.1", "key Escape");
		Assert.DoesNotContain("displayInterstital", output.ToString());
	}

	[Fact]
	public void ARContentBitesWalksToItsTargetAndFacesTheCamera()
	{
		// 3.464 is what ScreenToWorldPoint gives for a point 0.8 up the screen at depth 10 from
		// MenuCamera at the origin: tan(30°)·10·(2·0.8−1) = 5.774·0.6.
		Assert.Equal(3.464, Get("Title").transform.position.y, 3);
		Run("send Menu4d OnMouseUp", "wait 0.6", "key A", "send Animal0 OnMouseDown");
		var animal = Get("Animal0").GetComponent<Animator>();
		Assert.True(animal.GetBool("bite"));
		Run("send Animal0 OnMouseExit");
		Assert.False(animal.GetBool("bite"));
		var walker = Get("Walker");
		Run("wait 1");
		Assert.True(walker.GetComponent<Animator>().GetBool("walk"));
		Run("wait 2");
		Assert.False(walker.GetComponent<Animator>().GetBool("walk"));
		// With the target at z 5 and distance 1 set in Build, the walker must stop between z 4 and
		// 4.05.
		Assert.InRange(walker.transform.position.z, 4, 4.05);
		Get("ARCamera").transform.Rotate(0, 90, 0);
		Run("");
		// Once the camera has turned 90° about y, its forward is +x; one frame later the label's
		// forward must point along −x, back toward it.
		Assert.Equal(-1, (Get("Label").transform.rotation * Vector3.forward).x, 3);
	}

	[Fact]
	public void BannerShowsOnMainAndGameScreensOnlyAndTheInterstitialIsRequested()
	{
		Assert.Contains("AdMob: requestInterstital", output.ToString());
		Assert.True(AdMobAndroid.bannerShown);
		Run("send Menu3d OnMouseUp");
		Assert.False(AdMobAndroid.bannerShown);
		Run("click 30 30", "send MenuGame OnMouseUp");
		Assert.True(AdMobAndroid.bannerShown);
		Run("send MainControl activeMenuWriting");
		Assert.False(AdMobAndroid.bannerShown);
	}
}
