/*
 * Attaches the win-screen buttons in Start: main loads the "MainMenu" scene by name and quit
 * closes the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour 
{
	public Button main;
	public Button quit;
	
	void Start()
	{
		main.onClick.AddListener(OnMainButtonPress);
		quit.onClick.AddListener(ClickExit);
	}
	
	public void OnMainButtonPress()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void ClickExit()
	{
		Application.Quit();
	}
}
