/*
 * Shows a producer splash, then two flag buttons for choosing the language, as a state machine
 * driven from OnGUI. Each phase computes alpha from the time elapsed since startTime over its
 * duration, then switches state and resets startTime. Clicking a flag sets
 * LocalizationManager.CurrentLanguage, fades the flags out and loads the menu. Layout rects are
 * given in units that GUIScaleUtility converts to screen rects.
 */
using UnityEngine;

public class LanguageSelection : MonoBehaviour {
	
	private const string WELLETIX_TITLE = "Produced by WELLETIX";
	private const string WELLETIX_URL = "www.northlightacademy.example";
	
	private static readonly string[] WELLETIXText = new string[] {
		"Nordlys Spilakademi 2011", 
		"Northlight Games Academy 2011"
	};
	
	public AudioClip[] buttonSounds;
	
	public GUIStyle flagStyle;
	public GUIStyle WELLETIXStyle;
	public GUIStyle WELLETIXTitleStyle;
	// Buttons
	public Rect danishFlagRect = new Rect(40, 40, 15, 15);
	public Rect englishFlagRect = new Rect(60, 40, 15, 15);
	// Text
	public Rect WELLETIXRect = new Rect(10, 30, 80, 60);
	public Rect WELLETIXUrlRect;
	public Rect WELLETIXTitleRect = new Rect(10, 30, 80, 60);
	public Rect WELLETIXLogoRect = new Rect(10, 30, 80, 60);
	
	public Texture2D danishFlag, englishFlag, danishFlagSelected, englishFlagSelected, welletixLogo;
	private Rect internalDanishFlagRect, internalEnglishFlagRect;
	
	/// <summary>
	/// The states run in declaration order, except that FadeFlagsOut is entered only from a flag
	/// click.
	/// </summary>
	private enum State {
		FadeInWELLETIX,
		ShowWELLETIX,
		FadeWELLETIX,
		FadeFlagsIn,
		ShowFlags,
		FadeFlagsOut
	}
	
	private State state;
	private float startTime;
	/// <summary>
	/// All of these are in seconds, measured against Time.time.
	/// </summary>
	public float WELLETIXDrawTime = 0.4f, WELLETIXStayTime = 1.0f,
		flagsFadeInTime = 0.5f, flagsFadeOutTime = 0.5f,
		WELLETIXFadeTime = 0.2f, WELLETIXSpacing = 0.1f;
	
	/// <summary>
	/// The flag rects are cached once here and rebuilt in the draw methods when GUIScaleUtility
	/// reports a screen change.
	/// </summary>
	private void Awake() {
		internalDanishFlagRect = GUIScaleUtility.GetRectFromPercentage(danishFlagRect);
		internalEnglishFlagRect = GUIScaleUtility.GetRectFromPercentage(englishFlagRect);
	}
	
	private void Start () {
		startTime = Time.time;
		state = State.FadeInWELLETIX;
		
		// These centered default styles replace any styles assigned in the inspector.
		flagStyle = new GUIStyle() { alignment = TextAnchor.MiddleCenter };
		WELLETIXStyle = new GUIStyle() { alignment = TextAnchor.MiddleCenter };
		WELLETIXTitleStyle = new GUIStyle() { alignment = TextAnchor.MiddleCenter };
	}
	
	private void OnGUI () {
		// This runs first in every GUI pass, before any rect conversion or ScreenChanged check in
		// that pass.
		GUIScaleUtility.Update();
		
		switch (state) {
		case State.FadeInWELLETIX:
			FadeInWELLETIX();
			break;
		case State.ShowWELLETIX:
			WELLETIXStay();
			break;
		case State.FadeWELLETIX:
			FadeOutWELLETIX();
			break;
		case State.FadeFlagsIn:
			FadeInFlags();
			break;
		case State.ShowFlags:
			DrawFlags(1f);
			break;
		case State.FadeFlagsOut:
			FadeOutFlags();
			break;
		}
	}
	
	public void FadeInWELLETIX() {
		// With a 0.4 draw time, alpha is 0.5 after 0.2 seconds; on the last frame it may pass 1
		// before the state switches.
		float alpha = (Time.time - startTime)/WELLETIXDrawTime;
		DrawWELLETIX(alpha);
		if (alpha >= 1f) {
			state = State.ShowWELLETIX;
			startTime = Time.time;
		}
	}
	
	private void WELLETIXStay() {
		DrawWELLETIX(1f);
		if (Time.time >= startTime + WELLETIXStayTime) {
			state = State.FadeWELLETIX;
			startTime = Time.time;
		}
	}
	
	private void FadeOutWELLETIX() {
		// Alpha falls from 1 to 0 over the fade time and may be slightly negative on the frame
		// that switches state.
		float alpha = 1-(Time.time - startTime)/WELLETIXFadeTime;
		DrawWELLETIX(alpha);
		if (alpha <= 0f) {
			state = State.FadeFlagsIn;
			startTime = Time.time;
		}
	}
	
	private void FadeInFlags() {
		float alpha = (Time.time - startTime)/flagsFadeInTime;
		DrawFlags(alpha);
		// startTime is not reset here, because ShowFlags draws at full alpha and does not read it.
		if (alpha >= 1f) {
			state = State.ShowFlags;
		}
	}
	
	private void FadeOutFlags() {
		float alpha = 1f-(Time.time - startTime)/flagsFadeOutTime;
		DrawFlags(alpha);
		if (alpha <= 0f) {
			SceneManager.Instance.LoadMenu();
		}
	}
	
	private void DrawWELLETIX(float alpha) {
		Color oldGuiColor = new Color();
		// GUI.color is changed only for partial alpha and is restored afterwards, so later GUI
		// calls are not drawn transparent.
		bool colorModified = (alpha != 1f);
		if (colorModified) {
			oldGuiColor = GUI.color;
			GUI.color = GUI.color.ReplaceA(alpha);
		}
		GUI.Label(GUIScaleUtility.GetRectFromPercentage(WELLETIXTitleRect), WELLETIX_TITLE, WELLETIXTitleStyle);
		for (int i = 0; i < WELLETIXText.Length; i++) {
			GUI.Label(GUIScaleUtility.GetRectFromPercentage(new Rect(WELLETIXRect) {
				yMin = WELLETIXRect.yMin + (WELLETIXRect.height + WELLETIXSpacing)*i, height = WELLETIXRect.height
			}), WELLETIXText[i], WELLETIXStyle);
		}
		GUI.Label(GUIScaleUtility.GetRectFromPercentage(WELLETIXUrlRect), WELLETIX_URL, WELLETIXStyle);
		GUI.DrawTexture(GUIScaleUtility.GetRectFromPercentage(WELLETIXLogoRect), welletixLogo);
		if (colorModified) {
			GUI.color = oldGuiColor;
		}
	}
	
	private void DrawFlags(float alpha) {
		Color oldGuiColor = new Color();
		bool colorModified = (alpha != 1f);
		if (colorModified) {
			oldGuiColor = GUI.color;
			GUI.color = GUI.color.ReplaceA(alpha);
		}
		DrawDanishFlag();
		DrawEnglishFlag();
		if (colorModified) {
			GUI.color = oldGuiColor;
		}
	}
	
	private void LoadNextLevel() {
		SceneManager.Instance.LoadMenu();
	}
	
	private void DrawDanishFlag() {
		if (GUIScaleUtility.ScreenChanged) {
			internalDanishFlagRect = GUIScaleUtility.GetRectFromPercentage(danishFlagRect);
		}
		// The highlighted texture is shown while the mouse is inside the cached rect.
		if (GUI.Button(internalDanishFlagRect, internalDanishFlagRect.Contains(GUIScaleUtility.GetMousePosition()) ?
			danishFlagSelected : danishFlag, flagStyle)) {
			// The integer Random.Range excludes its upper bound, so the index always falls between
			// 0 and Length - 1.
			audio.clip = buttonSounds[Random.Range(0, buttonSounds.Length)];
			audio.Play();
			LocalizationManager.CurrentLanguage = LocalizationManager.Language.Danish;
			// Resetting startTime here starts the fade-out from full alpha.
			startTime = Time.time;
			state = State.FadeFlagsOut;
		}
	}
	
	private void DrawEnglishFlag() {
		if (GUIScaleUtility.ScreenChanged) {
			internalEnglishFlagRect = GUIScaleUtility.GetRectFromPercentage(englishFlagRect);
		}
		if (GUI.Button(internalEnglishFlagRect, internalEnglishFlagRect.Contains(GUIScaleUtility.GetMousePosition()) ?
			englishFlagSelected : englishFlag, flagStyle)) {
			audio.clip = buttonSounds[Random.Range(0, buttonSounds.Length)];
			audio.Play();
			LocalizationManager.CurrentLanguage = LocalizationManager.Language.English;
			startTime = Time.time;
			state = State.FadeFlagsOut;
		}
	}
}
