using System.Collections.Generic;

// Localized texts: Init picks a language; English if unknown or never picked.
public class LNG
{
	private static Dictionary<string, Dictionary<string, string>> m_languages = new Dictionary<string, Dictionary<string, string>>
	{
		{ "en", new Dictionary<string, string>
			{
				{ "GAME_NO_BULLETS_LEFT", "No special ammo left!" },
				{ "GAME_WIN", "Level complete!" },
				{ "GAME_FAIL", "Level failed!" },
				{ "GAME_OPENSHOPBTN", "Open shop" },
				{ "GAME_SKIPLEVELBTN", "Skip level" },
				{ "MENU_REVIEWPLS", "Please rate Paper Raccoon!" },
				{ "MENU_CREDITS", "Paper Raccoon by Seltaza" }
			}
		}
	};
	private static Dictionary<string, string> m_texts = m_languages["en"];

	public static void Init(string a_language)
	{
		// An unknown language gives English; null throws, as a dictionary key cannot be null.
		m_texts = m_languages.GetValueOrDefault(a_language, m_languages["en"]);
	}

	// The text of the key, or the key itself when it has none.
	public static string Get(string a_key)
	{
		string text;
		// So a missing key, such as "NO_KEY", shows as itself.
		return m_texts.TryGetValue(a_key, out text) ? text : a_key;
	}
}
