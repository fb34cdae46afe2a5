using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Looks a text up in the translations that GoogleTranslaterDataMining writes: the asset
	/// PRIDALIN/PRIDALINLocalization/&lt;text&gt; under Resources, one line per language in that
	/// tool's order es, ar, zh-CN, zh-TW, fr, ja, ru.
	/// </summary>
	public static class PRIDALINLocalizationExtended
	{
		/// <summary>
		/// The text in the device's language where a translation exists, else the text itself.
		/// </summary>
		public static string TranslateIfAvailable(this string text)
		{
			if(string.IsNullOrEmpty(text))
				return text;
			int line = LineOfLanguage(Application.systemLanguage);
			if(line < 0)
				return text;
			TextAsset translations = Resources.Load<TextAsset>("PRIDALIN/PRIDALINLocalization/" + text);
			if(translations == null)
				return text;
			string[] lines = translations.text.Split('\n');
			if(line >= lines.Length)
				return text;
			string translated = lines[line].TrimEnd('\r');
			return translated.Length > 0 ? translated : text;
		}

		static int LineOfLanguage(SystemLanguage language)
		{
			switch(language)
			{
			case SystemLanguage.Spanish:
				return 0;
			case SystemLanguage.Arabic:
				return 1;
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
				return 2;
			case SystemLanguage.ChineseTraditional:
				return 3;
			case SystemLanguage.French:
				return 4;
			case SystemLanguage.Japanese:
				return 5;
			case SystemLanguage.Russian:
				return 6;
			default:
				return -1;
			}
		}
	}
}
