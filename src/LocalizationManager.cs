using System.Collections.Generic;

/// <summary>
/// The language chosen on the flag screen, and the texts that later scenes show in it.
/// </summary>
public static class LocalizationManager {
	
	public enum Language {
		Danish,
		English
	}
	
	public static Language CurrentLanguage;
	
	// Each key's texts, in the order of Language.
	private static readonly Dictionary<string, string[]> stringResources = new Dictionary<string, string[]>() {
		{ "TutorialSubsHeWillFallAsleep", new string[] { "Han vil falde i søvn", "He will fall asleep" } }
	};
	
	public static string GetStringResource(string key) {
		return stringResources[key][(int)CurrentLanguage];
	}
}
