/*
 * Attaches the main menu buttons in Start: play loads "AltavexLevel", tips loads "TipsMenu" and
 * quit closes the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	public Button play;
	public Button quit;
	public Button tips;
	
	void Start()
	{
		play.onClick.AddListener(OnPlayButtonPress);
		tips.onClick.AddListener(OnTipsButtonPress);
		quit.onClick.AddListener(ClickExit);
	}
	
	public void OnPlayButtonPress()
	{
		Application.LoadLevel("AltavexLevel");
	}
	
	public void OnTipsButtonPress()
	{
		Application.LoadLevel("TipsMenu");
	}
	
	public void ClickExit()
	{
		Application.Quit();
	}
}
