/*
 * Drives the flag scene and the intro through Host.Play on the stub engine, catches what the stub
 * prints, and cuts it into one chunk per frame so each test can check what was drawn, played or
 * loaded at a given time. The tests share static state (Screen, Input, Application, Console and
 * LocalizationManager), so each one sets what it relies on before playing.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one after another.
public class OpeningTests {
	
	// Plays a scene as the example does, on a 1920x1080 screen with the mouse at x y, and returns
	// what each frame printed; element 0 is Awake and Start.
	private static string[] Play(MonoBehaviour behaviour, int x, int y, int frames, int pressFrame) {
		// Splitting on "--- " works because Host.Play prints "--- t s" before each frame's calls,
		// so element n starts with frame n's time, and element 0 holds Awake and Start.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Screen.width = 1920;
		Screen.height = 1080;
		Input.mousePosition = new Vector2(x, y);
		Application.loadedLevelName = null;
		Host.Play(behaviour, frames, pressFrame);
		return output.ToString().Split("--- ");
	}
	
	[Fact]
	public void SplashFadesInStaysFadesOutThenFlagsFadeIn() {
		// The mouse button is never pressed in this test, because frame 0 never comes.
		string[] frames = Play(Host.CreateLanguageSelection(), 0, 0, 17, 0);
		foreach (string drawn in new string[] { "\"Produced by WELLETIX\"", "\"Nordlys Spilakademi 2011\"",
			"\"Northlight Games Academy 2011\"", "\"www.northlightacademy.example\"", "welletixLogo" }) {
			Assert.Contains(drawn + " alpha 0.5\n", frames[2]);
			Assert.Contains(drawn + " alpha 1\n", frames[14]);
			Assert.Contains(drawn + " alpha 0.5\n", frames[15]);
		}
		Assert.DoesNotContain("button", frames[16]);
		// 768 and 432 are 40 percent of 1920 and 1080, 1152 is 60 percent of 1920, and 288 and 162
		// are 15 percent of each.
		Assert.Equal("1.7 s\nbutton (768, 432, 288, 162) danishFlag alpha 0.2\nbutton (1152, 432, 288, 162) englishFlag alpha 0.2\n", frames[17]);
	}
	
	[Theory]
	[InlineData(912, LocalizationManager.Language.Danish, LocalizationManager.Language.English)]
	[InlineData(1296, LocalizationManager.Language.English, LocalizationManager.Language.Danish)]
	public void PressOnAFlagSetsItsLanguageAndLoadsTheMenuAfterTheFadeOut(int x, LocalizationManager.Language language,
		LocalizationManager.Language before) {
		// The other language is set first, so the check after the press proves the press changed
		// it.
		LocalizationManager.CurrentLanguage = before;
		// Mouse y 567 becomes 1080 - 567 = 513 in GUI coordinates, inside 432 to 594; x 912 lies
		// in the Danish flag (768 to 1056) and 1296 in the English one (1152 to 1440).
		string[] frames = Play(Host.CreateLanguageSelection(), x, 567, 60, 30);
		Assert.Contains(language.ToString().ToLower() + "FlagSelected alpha 1\n", frames[25]);
		Assert.Contains("play buttonSound\n", frames[30]);
		Assert.Equal(language, LocalizationManager.CurrentLanguage);
		Assert.Contains("FlagSelected alpha 0.6\n", frames[32]);
		Assert.EndsWith("alpha 0\nload level Menu\n", frames[35]);
		// Element 0 plus frames 1 to 35: loading Menu ends Host.Play's loop after frame 35.
		Assert.Equal(36, frames.Length);
	}
	
	[Fact]
	public void PressOutsideTheFlagsChangesNothing() {
		LocalizationManager.CurrentLanguage = LocalizationManager.Language.English;
		// (100, 100) flips to GUI y 980, below both flags.
		string[] frames = Play(Host.CreateLanguageSelection(), 100, 100, 60, 30);
		Assert.Equal(LocalizationManager.Language.English, LocalizationManager.CurrentLanguage);
		Assert.DoesNotContain("play", string.Concat(frames));
		// Element 0 plus all 60 frames, since no level was loaded.
		Assert.Equal(61, frames.Length);
		Assert.EndsWith(" danishFlag alpha 1\nbutton (1152, 432, 288, 162) englishFlag alpha 1\n", frames[60]);
	}
	
	[Theory]
	[InlineData(LocalizationManager.Language.English, "Bob has narcolepsy", "He will fall asleep")]
	[InlineData(LocalizationManager.Language.Danish, "Bob har narkolepsi", "Han vil falde i søvn")]
	public void IntroPlaysTwoClipsWithSubtitlesInTheLanguage(LocalizationManager.Language language, string first, string second) {
		LocalizationManager.CurrentLanguage = language;
		string[] frames = Play(Host.CreateBrianIntro(), 0, 0, 80, 0);
		Assert.DoesNotContain("label", string.Concat(frames[..10]));
		Assert.Equal("1.0 s\nplay Soundfile1\nlabel (710, 720, 500, 100) \"" + first + "\" alpha 1\n", frames[10]);
		Assert.Contains(first, frames[39]);
		Assert.DoesNotContain("label", string.Concat(frames[40..50]));
		Assert.Equal("5.0 s\nplay Soundfile2\nlabel (710, 720, 500, 100) \"" + second + "\" alpha 1\n", frames[50]);
		Assert.Contains(second, frames[74]);
		Assert.DoesNotContain("label", string.Concat(frames[75..]));
		// Splitting on "play" gives one more piece than there are matches.
		Assert.Equal(2, string.Concat(frames).Split("play").Length - 1);
	}
	
	[Fact]
	public void FlagsAreDrawnAtRectsForANewScreenSize() {
		LanguageSelection selection = Host.CreateLanguageSelection();
		Play(selection, 0, 0, 25, 0);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Screen.width = 960;
		Screen.height = 540;
		// OnGUI is called without Update; the expected rects are half the 1920x1080 ones.
		selection.SendMessage("OnGUI");
		Assert.Equal("button (384, 216, 144, 81) danishFlag alpha 1\nbutton (576, 216, 144, 81) englishFlag alpha 1\n", output.ToString());
	}
	
	[Fact]
	public void GUIScaleUtilityFlipsTheMouseIntoGUICoordinates() {
		// The flags' hover and press tests cannot tell: their y lies inside the flags flipped or not.
		Screen.height = 1080;
		// y 1000 from the bottom is 1080 - 1000 = 80 from the top.
		Input.mousePosition = new Vector2(100, 1000);
		Assert.Equal(new Vector2(100, 80), GUIScaleUtility.GetMousePosition());
	}
}
