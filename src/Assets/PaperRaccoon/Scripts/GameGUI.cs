/*
 * Runs the in-level HUD and the end-of-level screen. Each frame, Update refreshes the ammo display
 * from the catapult and the saved special-ammo counts, shows the retry button, handles Escape and
 * then steps the game-over sequence. LateUpdate acts on the button that GUI3dMaster reports as
 * clicked. SetGameOver must be called first: it stores the time that arms DoGameOverHandling,
 * which moves m_gameOverShowState from 0 to 5 and reveals one star per delay interval before the
 * end buttons. A saved play counter decides when the shop opens by itself and when a fullscreen ad
 * is cached and later shown.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour 
{
	public GameObject m_guiShop;
	public GameObject m_guiEnd;
	public GameObject m_guiEndNextLevel;
	public GameObject m_guiIngame;
	public EasyFontTextMesh m_outOfBulletsGui;
	public GameObject m_skipLevelButton;
	public GameObject m_retryButton;
	public EasyFontTextMesh m_skipLevelCaption;
	public EasyFontTextMesh m_endCaption;
	public GameObject m_endBg;
	public GameObject m_repeatLvlBtn;
	public GameObject m_menuLvlBtn;
	public GameObject m_tutorialBtn;
	public GameObject m_tutorialGui;
	public Renderer[] m_ammoBalls;
	public TextMesh[] m_specialAmmoTexts;
	public GUI3dButton m_starDisplay;
	public Material[] m_starMaterials;
	public GameObject m_starEffect;
	public AudioClip m_failAudioClip;
	public AudioClip m_winAudioClip;
	/// <summary>
	/// Seconds between reveal steps. With 0.4, the first step runs 0.4 s after SetGameOver and the
	/// stars follow at 0.8, 1.2 and 1.6 s.
	/// </summary>
	public float m_gameOverDelays = 0.4f;
	public string m_editorDebugLanguage = "xxx";

	/// <summary>
	/// Zero means no game over yet, so DoGameOverHandling does nothing until SetGameOver stores a
	/// time.
	/// </summary>
	private float m_gameOverTime = 0.0f;
	/// <summary>
	/// Reveal step: 0 shows the caption and ad, 1 to 3 show one star each, 4 waits for the star
	/// animation and plays the end sound, and 5 is done.
	/// </summary>
	private int m_gameOverShowState = 0;
	private int m_starCount = 0;
	private bool m_isLastLevel = false;
	private bool m_isNextLevelUnlocked = false;
	private GUI3dMaster m_guimaster;
	private CatapultInput m_catapult;
	private Bullet m_stationaryBullet;
	private Vector3 m_endCaptionStartPos;
	/// <summary>
	/// Cached so the ball renderers are touched only when the visible count changes.
	/// </summary>
	private int m_lastAmmoCount;
	private Ads m_ads;
	private bool m_showAd = false;
	private int m_levelsPlayed = 0;



	void Awake()
	{
		if(Application.isEditor) 
			LNG.Init (m_editorDebugLanguage);

		// The count is increased and saved on every load, so the first play is 1. Start uses it
		// for the every-8th shop check and the every-11th ad check.
		m_levelsPlayed = PlayerPrefs.GetInt("levelsPlayed") + 1;
		PlayerPrefs.SetInt ("levelsPlayed", m_levelsPlayed);
	}


	void Start () 
	{
		m_guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
		m_stationaryBullet = (Bullet)FindObjectOfType(typeof(Bullet));
		m_catapult = (CatapultInput)FindObjectOfType(typeof(CatapultInput));
		m_ads = (Ads)FindObjectOfType(typeof(Ads));

		m_outOfBulletsGui.Text = LNG.Get("GAME_NO_BULLETS_LEFT");
		m_endCaption.Text = string.Empty;
		m_endCaptionStartPos = m_endCaption.transform.position;
		// Sound counts as on when the setting was never saved.
		AudioListener.volume = (PlayerPrefs.GetInt("sound", 1) == 1) ? 1f : 0f;

		if(m_tutorialGui && Global.level == 0)
		{
			// Setup tutorial.
			m_tutorialGui.SetActive(true);
		}
		else if(m_guiShop)
		{
			// A missing key counts as 15, so an ammo type that was never saved is not treated as
			// empty.
			bool outOfAmmo = PlayerPrefs.GetInt("ammo0", 15) == 0 || PlayerPrefs.GetInt("ammo1", 15) == 0 || 0 == PlayerPrefs.GetInt("ammo2", 15);
			// Example: on play 16, with ammo1 at 0 and no skipped level, 16 % 8 == 0, so the shop
			// opens.
			bool openShop = (m_levelsPlayed % 8) == 0 && outOfAmmo && Global.skippedLevelFlag == false;
			if(openShop)
			{
				m_guiShop.SetActive(true);
			}
		}
		// Cleared after the shop check, so a skip suppresses the automatic shop for one load only.
		Global.skippedLevelFlag = false;

		bool noadsOff = 0 == PlayerPrefs.GetInt("noads");
		// A pending flag carries over between loads until an ad is actually shown at game over;
		// otherwise every 11th play asks for one.
		m_showAd = Global.showAdFlag || (m_levelsPlayed % 11) == 0;
		if(null != m_ads && noadsOff && m_showAd)
		{
			Global.showAdFlag = true;
			m_ads.CacheFullscreenAd();
		}

		m_isNextLevelUnlocked = PlayerPrefs.GetInt("level" + Global.level) > 0;
	}


	void Update () 
	{
		// Update ammo.
		if(null != m_catapult)
		{
			// The bullet sitting visible in the catapult is not drawn as a reserve ball. For
			// example, 3 ammo with a loaded bullet shows 2 balls.
			int ammoCount = m_catapult.m_ammoCount - (m_stationaryBullet.renderer.enabled ? 1 : 0);
			if(m_lastAmmoCount != ammoCount)
			{
				m_lastAmmoCount = ammoCount;
				for(int i = 0; i < m_ammoBalls.Length; i++)
				{
					if(null != m_ammoBalls[i])
					{
						// Ball i is shown while the count is greater than i, so a count of 2
						// enables balls 0 and 1.
						m_ammoBalls[i].enabled = m_lastAmmoCount > i;
					}
				}
			}

			// Update special ammo texts.
			int ammoTypeNo = 0;
			int sumSpecialAmmo = 0;
			foreach(TextMesh t in m_specialAmmoTexts)
			{
				// Text i shows the saved count for ammo type i, following the array order.
				int specialAmmoCount = PlayerPrefs.GetInt("ammo" + ammoTypeNo, 15);
				sumSpecialAmmo += specialAmmoCount;

				string text = specialAmmoCount.ToString() + "x";
				// Updated only on change, so Animate fires once per new count instead of every
				// frame.
				if(t.text != text)
				{
					t.SendMessage("Animate", SendMessageOptions.DontRequireReceiver);
					t.text = text;
				}

				ammoTypeNo++;
			}

			// Zero bullets caption.
			if(1 > sumSpecialAmmo)
			{
				if(false == m_outOfBulletsGui.gameObject.activeSelf)
				{
					m_outOfBulletsGui.gameObject.SetActive(true);
				}
			}
			else
			{
				if(m_outOfBulletsGui.gameObject.activeSelf)
				{
					m_outOfBulletsGui.gameObject.SetActive(false);
				}
			}
		}

		// Sync ammo color.
		if(null != m_stationaryBullet)
		{
			for(int i = 0; i < m_ammoBalls.Length; i++)
			{
				if(null != m_ammoBalls[i])
				{
					// The reserve balls copy the loaded bullet's current material every frame.
					m_ammoBalls[i].renderer.material = m_stationaryBullet.renderer.material;
				}
			}
		}
			
		// Check level retry button.
		if(null != m_retryButton)
		{
			if(false == m_retryButton.activeSelf)
			{
				// The retry button appears once 1.5 s have passed since the level loaded.
				if(Time.timeSinceLevelLoad > 1.5f)
				{
					m_retryButton.SetActive(true);
				}
			}
		}

		// Esc key: 'back' on Android or 'exit' in Editor.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(m_guiShop.activeSelf)
			{
				// Close Shop.
				m_guiShop.SetActive(false);
			}
			else
			{
				// Go to MainMenu.
				Application.LoadLevel(0);
			}
		}

		DoGameOverHandling();
	}

	void LateUpdate()
	{
		// GUI.
		if(null != m_guimaster)
		{
			string clickedButton = m_guimaster.GetClickedButtonName();

			// An empty name means nothing was clicked this frame.
			if(string.Empty != clickedButton)
			{
				if(null != m_guiEndNextLevel && m_guiEndNextLevel.name == clickedButton)
				{
					// Global.level is advanced before scene 1 is reloaded.
					Global.level++;
					Application.LoadLevel(1);
				}
				else if((null != m_repeatLvlBtn && m_repeatLvlBtn.name == clickedButton) ||
				 (null != m_retryButton && m_retryButton.name == clickedButton))
				{
					Application.LoadLevel(1);
				}
				else if(null != m_menuLvlBtn && m_menuLvlBtn.name == clickedButton)
				{
					Application.LoadLevel(0);
				}
				else if(null != m_tutorialBtn && m_tutorialBtn.name == clickedButton)
				{
					Destroy(m_tutorialGui);
				}
				else if(clickedButton.Contains("btn_text_ammo"))
				{
					// The last character of the name is taken as the ammo type. For example, a
					// name ending in "2" selects type 2; only a single digit is read.
					int ammoTypeNo = int.Parse(clickedButton[clickedButton.Length-1].ToString());
					// If none of that type is left, the shop opens instead.
					if(PlayerPrefs.GetInt("ammo" + ammoTypeNo, 15) > 0)
					{
						// Pick ammo.
						m_catapult.SelectAmmo(ammoTypeNo);
					}
					else
					{
						// Open Shop.
						m_guiShop.SetActive(true);
					}
				}
				else if("btn_open_shop" == clickedButton)
				{
					m_guiShop.SetActive(true);
				}
			}
		}

	}


	/// <summary>
	/// Called when the level ends. Only a failure recolours the caption bottom. Any star unlocks
	/// the next level.
	/// </summary>
	public void SetGameOver(bool a_success, int a_starCount, bool a_isLastLevel)
	{
		if(a_success)
		{
			m_endCaption.Text = LNG.Get("GAME_WIN");
		}
		else
		{
			m_endCaption.Text = LNG.Get("GAME_FAIL");
			m_endCaption.FontColorBottom = new Color(0.7f, 0.16f, 0.16f, 1f);
		}
		m_guiIngame.SetActive(false);
		m_guiShop.SetActive(false);

		m_gameOverTime = Time.time;
		m_starCount = a_starCount;
		m_isLastLevel = a_isLastLevel;
		m_isNextLevelUnlocked |= (m_starCount > 0);
	}


	void DoGameOverHandling()
	{
		// Runs only after SetGameOver, and only once the first delay has passed.
		if(m_gameOverTime > 0.0f && Time.time - m_gameOverTime > m_gameOverDelays) 
		{
			// Visibility is recomputed every frame, so the end screen hides while the shop is open
			// and returns when it closes.
			bool shopOpen = m_guiShop.activeSelf;

			m_isNextLevelUnlocked |= Global.skippedLevelFlag;
			m_endBg.SetActive(!shopOpen);
			m_endCaption.renderer.enabled = !shopOpen;
			// The skip option appears only for a zero-star result.
			m_skipLevelCaption.renderer.enabled = !shopOpen && 0 == m_starCount;
			m_skipLevelButton.SetActive(!shopOpen && 0 == m_starCount);
			m_starDisplay.gameObject.SetActive(m_gameOverShowState > 0 && m_starCount > 0 && !shopOpen) ;
			// The end buttons wait until step 3 is past and the star animation has finished.
			m_guiEnd.SetActive(m_gameOverShowState > 3 && !m_starDisplay.IsAnimating() && !shopOpen);
			m_guiEndNextLevel.SetActive(!m_isLastLevel && m_isNextLevelUnlocked && m_gameOverShowState > 3 && !m_starDisplay.IsAnimating() && !shopOpen);

			if(0 == m_gameOverShowState)
			{
				m_endCaption.SendMessage("Animate", SendMessageOptions.DontRequireReceiver);

				// If the next level is already open, or this is the last level, the caption offers
				// the shop instead of a skip.
				m_skipLevelCaption.Text = (m_isNextLevelUnlocked || m_isLastLevel) ? LNG.Get("GAME_OPENSHOPBTN") : LNG.Get("GAME_SKIPLEVELBTN");

				bool noadsOff = 0 == PlayerPrefs.GetInt("noads");
				if(null != m_ads && m_showAd && noadsOff)
				{
					// Clearing the flag ends the carry-over that Start set.
					Global.showAdFlag = false;
					m_ads.ShowFullscreenAd();
					if(Application.isEditor)
					{
						Debug.Log("EDITOR DEBUG: show fullscreen ad");
					}
				}

				m_gameOverShowState++;
			}
			else if(4 > m_gameOverShowState)
			{
				// Step n fires after (n+1) delays. With 0.4, steps 1, 2 and 3 fire after 0.8, 1.2
				// and 1.6 s.
				if(Time.time - m_gameOverTime > m_gameOverShowState * m_gameOverDelays + m_gameOverDelays)
				{
					// Star n appears only when starCount is at least n, using material n-1. Steps
					// without a star still advance.
					if(m_starCount > m_gameOverShowState - 1)
					{
						m_starDisplay.renderer.material = m_starMaterials[m_gameOverShowState-1];
						m_starDisplay.Animate();
						if(null != m_starEffect)
						{
							// The effect starts one unit left of and one unit forward from the
							// display, moving one unit right per star.
							Vector3 pos = m_starDisplay.transform.position - Vector3.right + m_starDisplay.transform.forward + (Vector3.right * (m_gameOverShowState - 1));
							Instantiate(m_starEffect, pos, Quaternion.identity);
						}
						if(null != audio)
						{
							audio.pitch = Random.Range(0.9f, 1.1f);
							audio.Play();
						}
					}
					m_gameOverShowState++;
				}
			}
			else if(4 == m_gameOverShowState && false == m_starDisplay.IsAnimating())
			{
				if(null != audio)
				{
					// The win clip plays if any star was earned; otherwise the fail clip plays.
					audio.clip = (m_starCount > 0) ? m_winAudioClip : m_failAudioClip;
					audio.Play();
				}
				m_gameOverShowState++;
			}

			// Show GameOver caption.
			float offset = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 3f)) * 0.1f;
			m_endCaption.transform.position = m_endCaptionStartPos + m_endCaption.transform.up * offset;
		}
	}
}
