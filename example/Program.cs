// Does the engine's part for the opening: a 1920x1080 screen with the mouse resting at X Y (Unity's
// screen coordinates, origin bottom-left), the flag scene with one press once the flags are shown,
// then, once the menu is loaded, the intro in the chosen language.
using System;
using UnityEngine;

Screen.width = 1920;
Screen.height = 1080;
Input.mousePosition = new Vector2(int.Parse(args[0]), int.Parse(args[1]));
Host.Play(Host.CreateLanguageSelection(), 60, 30);
if (Application.loadedLevelName == "Menu") {
	Host.Play(Host.CreateBrianIntro(), 80, 0);
}

public static class Host {
	
	public static LanguageSelection CreateLanguageSelection() {
		return new LanguageSelection() {
			danishFlag = new Texture2D() { name = "danishFlag" },
			danishFlagSelected = new Texture2D() { name = "danishFlagSelected" },
			englishFlag = new Texture2D() { name = "englishFlag" },
			englishFlagSelected = new Texture2D() { name = "englishFlagSelected" },
			welletixLogo = new Texture2D() { name = "welletixLogo" },
			buttonSounds = new AudioClip[] { new AudioClip() { name = "buttonSound" } }
		};
	}
	
	public static BrianIntro CreateBrianIntro() {
		return new BrianIntro() {
			Soundfile1 = new AudioClip() { name = "Soundfile1" },
			Soundfile2 = new AudioClip() { name = "Soundfile2" }
		};
	}
	
	/// <summary>
	/// Calls Awake and Start at time 0, then Update and OnGUI every 0.1 s, pressing the mouse on
	/// pressFrame, for the given number of frames or until another level is loaded.
	/// </summary>
	public static void Play(MonoBehaviour behaviour, int frames, int pressFrame) {
		string level = Application.loadedLevelName;
		Time.time = 0f;
		behaviour.SendMessage("Awake");
		behaviour.SendMessage("Start");
		for (int frame = 1; frame <= frames && Application.loadedLevelName == level; frame++) {
			Time.deltaTime = frame/10f - Time.time;
			Time.time = frame/10f;
			Input.mouseButtonDown = (frame == pressFrame);
			Console.WriteLine(FormattableString.Invariant($"--- {Time.time:0.0} s"));
			behaviour.SendMessage("Update");
			behaviour.SendMessage("OnGUI");
		}
	}
}
