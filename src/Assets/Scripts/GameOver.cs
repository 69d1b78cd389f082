/*
 * Attaches the end-screen buttons in Start: retry loads the "AltavexLevel" scene by name and quit
 * closes the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour 
{
	public Button retry;
	public Button quit;
	
	void Start()
	{
		retry.onClick.AddListener(OnRetryButtonPress);
		quit.onClick.AddListener(ClickExit);
	}
	
	public void OnRetryButtonPress()
	{
		Application.LoadLevel("AltavexLevel");
	}
	
	public void ClickExit()
	{
		Application.Quit();
	}
}
