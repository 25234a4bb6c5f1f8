using UnityEngine;

/// <summary>
/// Loads the game's scenes.
/// </summary>
public class SceneManager {
	
	public static readonly SceneManager Instance = new SceneManager();
	
	public void LoadMenu() {
		Application.LoadLevel("Menu");
	}
}
