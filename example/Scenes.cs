/*
 * Builds each scene by hand as GameObjects with components and wired fields: BuildMenu for level 0
 * and BuildGame for any other level. Host.Load calls these after the old scene has been destroyed.
 * Make creates an object in the scene and adds a GUI3dButton for button names. Hidden makes an
 * object inactive, Paint gives it a Renderer with a named material, and Text adds a painted
 * EasyFontTextMesh. The names matter: the host's click command and the tests find objects by name
 * and compare materials by name.
 */
using UnityEngine;

// Builds the scenes as Unity holds them: 0, the main menu, and 1, the game.
public class Scenes
{
	public static void BuildMenu()
	{
		// GUI3dButton clicks are handed to the GUI3dMaster it finds, so without this object clicks
		// are dropped.
		Make("GUI3dMaster").AddComponent<GUI3dMaster>();
		Make("Ads").AddComponent<Ads>();
		Make("InAppPurchases").AddComponent<InAppPurchases>();
		Make("Highscore").AddComponent<Highscore>();
		MenuGUI menu = Make("Menu").AddComponent<MenuGUI>();
		// Inactive from the start; LoadingCircle is parented to it and is therefore hidden too,
		// through activeInHierarchy.
		menu.m_loadingGui = Hidden("LoadingGUI");
		menu.m_loadingGui.AddComponent<LoadingGUI>();
		Make("LoadingCircle", menu.m_loadingGui);
		menu.m_btnTwitter = Make("btn_twitter");
		menu.m_btnFacebook = Make("btn_facebook");
		menu.m_btnSeltaza = Make("btn_seltaza");
		menu.m_btnReview = Make("btn_review");
		menu.m_btnLeaderboard = Make("btn_leaderboard");
		menu.m_btnMoreGames = Make("btn_moregames");
		menu.m_btnRestoreIAP = Make("btn_restore");
		menu.m_btnSoundSwitch = Make("btn_sound");
		// The material name on this button is what the tests read as the sound state.
		Paint(menu.m_btnSoundSwitch, "sound_on");
		menu.m_soundOffMat = new Material { name = "sound_off" };
		// Makes the objects "0" to "5", which get a GUI3dButton because their names are one
		// character long, plus btn_goto0 to btn_goto5.
		for(int i = 0; i < 6; i++)
		{
			Make(i.ToString());
			Make("btn_goto" + i);
		}
		menu.m_plsReviewText = Make("review_text").AddComponent<EasyFontTextMesh>();
		menu.m_creditsText = Make("credits_text").AddComponent<EasyFontTextMesh>();
	}

	public static void BuildGame()
	{
		Make("GUI3dMaster").AddComponent<GUI3dMaster>();
		Make("Ads").AddComponent<Ads>();
		GameObject bullet = Make("Bullet");
		bullet.AddComponent<Bullet>();
		Paint(bullet, "ammo_normal");
		CatapultInput catapult = Make("Catapult").AddComponent<CatapultInput>();
		// Three shots per level; the HUD in BuildGame also has three ammo balls.
		catapult.m_ammoCount = 3;
		// SelectAmmo indexes this array by ammo type, so types 0 to 2 are covered.
		catapult.m_ammoMaterials = new Material[] { new Material { name = "ammo0" }, new Material { name = "ammo1" }, new Material { name = "ammo2" } };

		GameObject guiObject = Make("GameGUI");
		GameGUI gui = guiObject.AddComponent<GameGUI>();
		// The star sound plays through this source, while the win and fail clips are only
		// referenced.
		guiObject.AddComponent<AudioSource>().clip = new AudioClip { name = "star" };
		gui.m_winAudioClip = new AudioClip { name = "win" };
		gui.m_failAudioClip = new AudioClip { name = "fail" };
		gui.m_guiShop = Hidden("Shop");
		gui.m_guiEnd = Hidden("End");
		gui.m_repeatLvlBtn = Make("btn_repeat", gui.m_guiEnd);
		gui.m_menuLvlBtn = Make("btn_menu", gui.m_guiEnd);
		gui.m_guiEndNextLevel = Hidden("btn_next");
		gui.m_skipLevelButton = Hidden("btn_open_shop");
		gui.m_endBg = Hidden("end_bg");
		gui.m_tutorialGui = Hidden("Tutorial");
		gui.m_tutorialBtn = Make("btn_tutorial", gui.m_tutorialGui);
		// Paint returns the Renderer, and .gameObject leads back to the hidden stars object to add
		// its GUI3dButton.
		gui.m_starDisplay = Paint(Hidden("stars"), null).gameObject.AddComponent<GUI3dButton>();
		gui.m_starMaterials = new Material[] { new Material { name = "star1" }, new Material { name = "star2" }, new Material { name = "star3" } };
		gui.m_starEffect = Hidden("star_effect");

		gui.m_guiIngame = Make("Ingame");
		// The button is inactive while its parent Ingame is active, so the button stays hidden
		// until a script enables it.
		gui.m_retryButton = Make("btn_retry", gui.m_guiIngame, false);
		gui.m_ammoBalls = new Renderer[3];
		gui.m_specialAmmoTexts = new TextMesh[3];
		for(int i = 0; i < 3; i++)
		{
			// Each ball gets a Renderer whose material has a null name until the game paints it.
			gui.m_ammoBalls[i] = Paint(Make("ammo_ball" + i, gui.m_guiIngame), null);
			gui.m_specialAmmoTexts[i] = Make("btn_text_ammo" + i, gui.m_guiIngame).AddComponent<TextMesh>();
		}
		gui.m_endCaption = Text(Make("end_caption"));
		gui.m_skipLevelCaption = Text(Make("skip_caption"));
		gui.m_outOfBulletsGui = Text(Hidden("out_of_bullets"));
	}

	// Every "btn_" and each level button is a GUI3dButton.
	static GameObject Make(string a_name, GameObject a_parent = null, bool a_active = true)
	{
		GameObject gameObject = new GameObject(a_name);
		// Without a parent, the object's activeInHierarchy depends only on its own flag.
		if(null != a_parent)
			gameObject.transform.SetParent(a_parent.transform);
		gameObject.SetActive(a_active);
		// Names with the "btn_" prefix, btn_text_ammo0 included, and one-character level names
		// become clickable; other objects do not.
		if(a_name.StartsWith("btn_") || 1 == a_name.Length)
			gameObject.AddComponent<GUI3dButton>();
		return gameObject;
	}

	static GameObject Hidden(string a_name)
	{
		return Make(a_name, null, false);
	}

	static Renderer Paint(GameObject a_object, string a_material)
	{
		Renderer renderer = a_object.AddComponent<Renderer>();
		// a_material may be null, which leaves a material with no name.
		renderer.sharedMaterial = new Material { name = a_material };
		return renderer;
	}

	static EasyFontTextMesh Text(GameObject a_object)
	{
		Paint(a_object, null);
		// Paints first, so every text object also has a Renderer that the host's show command can
		// report.
		return a_object.AddComponent<EasyFontTextMesh>();
	}
}
