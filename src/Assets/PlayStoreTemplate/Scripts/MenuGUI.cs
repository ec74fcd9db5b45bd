using UnityEngine;

public class MenuGUI : MonoBehaviour 
{
	private const string c_btnGotoName="btn_goto";

	//This LoadingGUI shows loading view, when you are loading your scene. If you not like to 
	//use loading Gui Just write null to LoadingGUI string. "m_loadingGui = null;"
	public GameObject m_loadingGui;
	public GameObject m_btnTwitter;
	public GameObject m_btnFacebook;
	public GameObject m_btnSeltaza;
	public GameObject m_btnLeaderboard;
	public GameObject m_btnMoreGames;
	public GameObject m_btnRestoreIAP;
	public GameObject m_btnSoundSwitch;
	public GameObject m_btnReview;
	public GameObject m_reviewStars;
	public EasyFontTextMesh m_plsReviewText;
	public EasyFontTextMesh m_creditsText;
	public Material m_soundOffMat;
	private Material m_soundOnMat;

	public string m_appStoreID;
	private GUI3dMaster m_guimaster;
	private InAppPurchases m_iap;
	private Ads m_ads;
	private Highscore m_highscore;

	// Move new view to this position.
	private float m_targetX = 0.0f;
	// When going to next view, read each new mouse position and remember start position of input.
	private float m_startInputX = 0f;
	// Controls swipe speed.
	public float m_moveDamp = 0.1f;
	// Pages: Even if its 6, we start counting from 0.
	public int m_pages = 6;


	void Start () 
	{
		m_guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
		m_iap = (InAppPurchases)FindObjectOfType(typeof(InAppPurchases));
		m_ads = (Ads)FindObjectOfType(typeof(Ads));
		m_highscore = (Highscore)FindObjectOfType(typeof(Highscore));
		// The button's original material is kept as the "on" look before SetSound can replace it.
		m_soundOnMat = ((null != m_btnSoundSwitch) && (null != m_btnSoundSwitch.renderer)) ? m_btnSoundSwitch.renderer.sharedMaterial : null;
		SetSound(1 == PlayerPrefs.GetInt("sound", 1));

		if(null != m_ads)
		{
			m_ads.CacheMoreGames();
		}

		if(null != m_plsReviewText)
		{
			m_plsReviewText.Text = LNG.Get("MENU_REVIEWPLS");
		}
		if(null != m_creditsText)
		{
			m_creditsText.Text = LNG.Get("MENU_CREDITS");
		}


		m_btnLeaderboard.SetActive(false);
		m_btnFacebook.SetActive(true);		
	}

	void Update()
	{
		// Remeber mouse pos on mouse down.
		if(Input.GetMouseButtonDown(0))
		{
			m_startInputX = Input.mousePosition.x;
		}

		// Check for swipe.
		if(Input.GetMouseButton(0) && m_startInputX > 0f)
		{
			float delta = m_startInputX - Input.mousePosition.x;
			// Pages are 50 units apart on x, with page 0 at x = 0 and later pages at negative x.
			int currentPage = (int)Mathf.Round(transform.position.x);
			// A negative delta means a rightward drag, which goes back to the previous page (+50).
			float targetPage = currentPage + ((delta < 0f) ?  50f : -50f);

			// Check swipe distance and target position.
			if(Mathf.Abs(delta) > Screen.width * 0.14f && 0 == currentPage % 50 && 
			   0 >= targetPage && targetPage > m_pages * -50f)
			{
				m_targetX = targetPage;
				// This disarms the swipe until the next press, so one drag moves at most one page.
				m_startInputX = -1f;
			}
		}


		// Go to target view position.
		if(transform.position.x != m_targetX)
		{
			// The view moves a fixed fraction of the remaining distance each frame, so the speed
			// depends on frame rate.
			transform.position += Vector3.right * (m_targetX - transform.position.x) * m_moveDamp;
		}

		// Esc key: 'back' on Android or 'exit' in Editor.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void LateUpdate () 
	{
		// GUI.
		if(null != m_guimaster)
		{
			string clickedButton = m_guimaster.GetClickedButtonName();

			if (clickedButton.Length > 0)
			{
				// Animate view position when clicking page button.
				if(clickedButton.Contains(c_btnGotoName))
				{
					// Names like "btn_goto2" jump to page 2, which is x = -100.
					int num = int.Parse(clickedButton.Substring(c_btnGotoName.Length));
					m_targetX = num * -50f;
				}
				else if(clickedButton.Length < 4)
				{
					if(null != m_loadingGui)
					{
						m_loadingGui.SetActive(true);
					}
					int load_num = ((clickedButton.Length > 0) ? int.Parse(clickedButton) : 0);
					Global.level = load_num;
					Application.LoadLevel(1);
				}
				else if(null != m_btnTwitter && clickedButton == m_btnTwitter.name)
				{
					Application.OpenURL("http://www.twitter.com/seltaza");
				}
				else if(null != m_btnFacebook && clickedButton == m_btnFacebook.name)
				{
					Application.OpenURL("http://www.facebook.com/seltaza");
				}
				else if(null != m_btnSeltaza && clickedButton == m_btnSeltaza.name)
				{
					Application.OpenURL("http://www.seltaza.com");
				}
				else if(null != m_btnReview && clickedButton == m_btnReview.name)
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.seltaza.raccoon");
				}
				else if(null != m_btnLeaderboard && clickedButton == m_btnLeaderboard.name)
				{
					if(null != m_highscore)
					{
						m_highscore.ShowLeaderboard();
					}
				}
				else if(null != m_btnMoreGames && clickedButton.Contains(m_btnMoreGames.name))
				{
					if(null != m_ads)
					{
						m_ads.ShowMoreGames();
					}
				}
				else if(null != m_btnRestoreIAP && clickedButton.Contains(m_btnRestoreIAP.name))
				{
					if(null != m_iap)
					{
						m_iap.RestoreProducts();
					}
				}
				else if(null != m_btnSoundSwitch && clickedButton.Contains(m_btnSoundSwitch.name))
				{
					// Toggles the setting: it turns sound on when the stored value is off.
					SetSound(0 == PlayerPrefs.GetInt("sound", 1));
				}

			}
		}
	}

	/// <summary>
	/// Stores the choice under "sound", which GameGUI also reads on start; m_btnSoundSwitch must be
	/// set.
	/// </summary>
	void SetSound(bool a_on)
	{
		if(a_on)
		{
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt("sound", 1);
			m_btnSoundSwitch.renderer.sharedMaterial = m_soundOnMat;
		}
		else
		{
			AudioListener.volume = 0f;
			PlayerPrefs.SetInt("sound", 0);
			m_btnSoundSwitch.renderer.sharedMaterial = m_soundOffMat;
		}
	}
}
