/*
 * xUnit tests that play the game through Host.Command, the way the program reads commands from
 * standard input. They then check objects, materials, texts and what was printed. The constructor
 * clears PlayerPrefs and the two Global flags and loads the menu. Time.time, Global.level and
 * AudioListener.volume are not reset and carry over between tests. Level starts level 1 with a
 * chosen count of levels already played.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the scenes that example/ builds from a new start in the menu, one at a time (the engine is static).
public class PlayTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test.
	/// </summary>
	public PlayTests()
	{
		PlayerPrefs.DeleteAll();
		Global.skippedLevelFlag = false;
		Global.showAdFlag = false;
		// Destroys whatever the last test left behind and builds the menu anew.
		Host.Load(0);
	}

	// Plays the commands as the program reads them, and gives what they printed.
	static string Run(params string[] a_commands)
	{
		StringWriter output = new StringWriter();
		// Each call replaces the writer, so the result holds only what this call's commands
		// printed, Debug.Log lines included.
		System.Console.SetOut(output);
		// Each command plays its own frames, as Host.Command does for a line of input.
		System.Array.ForEach(a_commands, Host.Command);
		return output.ToString();
	}

	static bool Shown(string a_name) => null != GameObject.Find(a_name);
	/// <summary>
	/// Throws a NullReferenceException when the object is not active in the hierarchy, because Find
	/// then gives null.
	/// </summary>
	static string Material(string a_name) => GameObject.Find(a_name).renderer.material.name;
	static string Text(string a_name) => GameObject.Find(a_name).GetComponent<EasyFontTextMesh>().Text;

	/// <summary>
	/// The loading screen starts inactive, so Find cannot reach it; it is read from the menu
	/// script's field instead.
	/// </summary>
	static GameObject LoadingGui() => ((MenuGUI)Object.FindObjectOfType(typeof(MenuGUI))).m_loadingGui;
	static float MenuX() => GameObject.Find("Menu").transform.position.x;

	[Fact]
	public void LoadingScreenTurnsItsCircleThenGoes()
	{
		GameObject loading = LoadingGui();
		loading.SetActive(true);
		float start = Time.time;
		Run("wait 1");
		// The elapsed time includes the frame that Command adds after the wait.
		Assert.Equal((Time.time - start) * 5f, loading.transform.Find("LoadingCircle").eulerAngles.y, 2);
		Run("wait 9");
		// Relies on Object's conversion to bool, which is false once the object has been
		// destroyed.
		Assert.False(loading);
	}

	[Fact]
	public void SoundSwitchIsKeptForTheNextStart()
	{
		Run("click btn_sound");
		// PlayerPrefs survive Host.Load, so after the reload the volume can only come back as 0
		// from the saved switch.
		AudioListener.volume = 1f;
		Host.Load(0);
		// One frame, so the new menu's Start runs.
		Run("wait 0");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("sound_off", Material("btn_sound"));
		Run("click btn_sound");
		Assert.Equal("sound_on", Material("btn_sound"));
	}

	[Fact]
	public void SwipeAndPageButtonsSlideTheMenuWithinItsPages()
	{
		// 14% of 800 pixels is 112.
		Run("swipe -100", "swipe 200");
		Assert.Equal(0f, MenuX(), 0);
		Run("swipe -200");
		Assert.Equal(-50f, MenuX(), 0);
		// The 3 s wait lets the menu reach page 5 before the swipe is measured.
		Run("click btn_goto5", "wait 3", "swipe -200");
		Assert.Equal(-250f, MenuX(), 0);
	}

	[Fact]
	public void LevelButtonShowsLoadingAndStartsThatLevel()
	{
		GameObject loading = LoadingGui();
		// All levels play in scene 1, so clicking the level object "4" asks for scene 1 and
		// records 4 in Global.level.
		Assert.Contains("LoadLevel 1", Run("click 4"));
		Assert.True(loading.activeSelf);
		Assert.Equal(4, Global.level);
	}

	[Fact]
	public void LinkAndServiceButtons()
	{
		string output = Run("click btn_twitter", "click btn_facebook", "click btn_seltaza", "click btn_review", "click btn_moregames", "click btn_restore", "click btn_leaderboard");
		// Printed lines must come in this order; the last one is Host's message that the
		// leaderboard button was not active when clicked.
		Assert.Matches("more games cached\n.*twitter.*\n.*facebook.*\n.*seltaza.com\n.*raccoon\n.*more games shown\n.*nothing restored\nbtn_leaderboard: no such", output);
	}

	[Fact]
	public void MenuTextsAreLocalizedWithFallbacksAndEscapeQuits()
	{
		Assert.Contains("Quit", Run("escape"));
		Assert.Equal("Please rate Paper Raccoon!", Text("review_text"));
		Assert.Equal("Paper Raccoon by Seltaza", Text("credits_text"));
		// The editor's unknown language, and an unknown key.
		LNG.Init("xxx");
		// GetValueOrDefault gives the English table for "xxx".
		Assert.Equal("Level complete!", LNG.Get("GAME_WIN"));
		Assert.Equal("NO_KEY", LNG.Get("NO_KEY"));
	}

	// Starts level 1 as the a_levelsPlayed-th level played.
	static string Level(int a_levelsPlayed)
	{
		// Stored one lower, so Level(8) stores 7.
		PlayerPrefs.SetInt("levelsPlayed", a_levelsPlayed - 1);
		Global.level = 1;
		// Loads scene 1 directly, without passing through the menu.
		Host.Load(1);
		// One frame, so the level's Start runs; returns what it printed.
		return Run("wait 0");
	}

	[Fact]
	public void FirstLevelShowsTheTutorialUntilClosed()
	{
		Run("click 0");
		Assert.True(Shown("Tutorial"));
		Run("click btn_tutorial");
		Assert.False(Shown("Tutorial"));
	}

	[Fact]
	public void ShopOpensOnEveryEighthLevelWithAnEmptyAmmoAndNoSkip()
	{
		// Checks level 8 with ammo type 2 empty, then 9, which is not a multiple of 8, then 16
		// with skippedLevelFlag set, then 24 with ammo left.
		PlayerPrefs.SetInt("ammo2", 0);
		Level(8);
		Assert.True(Shown("Shop"));
		Level(9);
		Assert.False(Shown("Shop"));
		Global.skippedLevelFlag = true;
		Level(16);
		Assert.False(Shown("Shop"));
		PlayerPrefs.SetInt("ammo2", 1);
		Level(24);
		Assert.False(Shown("Shop"));
	}

	[Fact]
	public void FullscreenAdOnEveryEleventhLevelOrWhenOwedUnlessNoAds()
	{
		Assert.Contains("ad cached", Level(11));
		Assert.Contains("ad cached", Level(12));
		// Host passes "gameover 1 1 0" as true, 1, false to GameGUI.SetGameOver; the wait lets the
		// end sequence run.
		Assert.Contains("ad shown", Run("gameover 1 1 0", "wait 1"));
		Assert.DoesNotContain("ad cached", Level(13));
		Global.showAdFlag = true;
		PlayerPrefs.SetInt("noads", 1);
		Assert.DoesNotContain("fullscreen", Level(22) + Run("gameover 1 1 0", "wait 1"));
	}

	[Fact]
	public void HudShowsShotsAndSpecialAmmoLeft()
	{
		// Each "ammo t n" stores n under "ammot", here leaving only 4 shots of type 2.
		Run("click 1", "ammo 0 0", "ammo 1 0", "ammo 2 4");
		GameObject text = GameObject.Find("btn_text_ammo2");
		Assert.Equal("4x", text.GetComponent<TextMesh>().text);
		// A scale above 1 means the text is still in its pop animation.
		Assert.True(text.transform.localScale.x > 1f);
		Assert.True(GameObject.Find("ammo_ball1").renderer.enabled);
		Assert.False(GameObject.Find("ammo_ball2").renderer.enabled);
		Assert.False(Shown("out_of_bullets") || Shown("btn_retry"));
		// Empties type 2 and waits 1.5 s for the out-of-ammo message and the retry button.
		Run("ammo 2 0", "wait 1.5");
		Assert.True(Shown("out_of_bullets") && Shown("btn_retry"));
	}

	[Fact]
	public void AmmoButtonsPickAmmoOrOpenTheShopAndEscapeLeaves()
	{
		// Selecting type 1 should repaint the first ammo ball; clicking the now empty type 2 opens
		// the shop instead.
		Run("click 1", "click btn_text_ammo1", "ammo 2 0", "click btn_text_ammo2");
		Assert.Equal("ammo1", Material("ammo_ball0"));
		Assert.True(Shown("Shop"));
		Run("escape", "wait 1.5");
		Assert.False(Shown("Shop"));
		Assert.Contains("LoadLevel 1", Run("click btn_retry"));
		// Escape in a level goes back to the menu scene.
		Assert.Contains("LoadLevel 0", Run("escape"));
	}

	[Fact]
	public void WinShowsStarsThenTheEndMenu()
	{
		Run("click 1");
		// Debug.Log puts each Play on its own line: one star sound per star won, then the win
		// clip.
		Assert.Contains("Play star\nPlay star\nPlay win", Run("gameover 1 2 0", "wait 3"));
		Assert.Equal("Level complete!", Text("end_caption"));
		Assert.False(Shown("Ingame"));
		Assert.True(Shown("end_bg") && Shown("btn_menu"));
		Assert.Equal("star2", Material("stars"));
		// Instantiate names each copy with "(Clone)", so this counts one effect per star.
		Assert.Equal(2, Engine.scene.FindAll(a_object => "star_effect(Clone)" == a_object.name).Count);
		Assert.Contains("LoadLevel 1", Run("click btn_next"));
		Assert.Equal(2, Global.level);
	}

	[Fact]
	public void FailOffersTheSkipAndTheNextLevelNeedsAnOpenLevelThatIsNotTheLast()
	{
		Level(1);
		Assert.Contains("Play fail", Run("gameover 0 0 0", "wait 3"));
		Assert.Equal("Level failed!", Text("end_caption"));
		// A failed level colours the caption's bottom red at 0.7.
		Assert.Equal(0.7f, GameObject.Find("end_caption").GetComponent<EasyFontTextMesh>().FontColorBottom.r);
		Assert.Equal("Skip level", Text("skip_caption"));
		Assert.True(Shown("btn_open_shop"));
		Assert.False(Shown("btn_next"));
		Global.skippedLevelFlag = true;
		// One frame, so the script sees the flag change.
		Run("wait 0");
		Assert.True(Shown("btn_next"));
		PlayerPrefs.SetInt("level1", 1);
		Level(2);
		Run("gameover 0 0 0", "wait 3");
		Assert.Equal("Open shop", Text("skip_caption"));
		Assert.True(Shown("btn_next"));
		Assert.Contains("LoadLevel 0", Run("click btn_menu"));
		Level(3);
		// Host reads this as a win with 3 stars and true as the last argument.
		Run("gameover 1 3 1", "wait 3");
		Assert.False(Shown("btn_next"));
		Assert.Contains("LoadLevel 1", Run("click btn_repeat"));
	}
}
