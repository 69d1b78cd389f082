/*
 * Shows one tip text at a time on the tips screen. Each of the four topic buttons activates its
 * own text and hides the other three, and back loads the "MainMenu" scene by name. The listeners
 * are attached in Start, and the last chosen text stays visible until another button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class TipsMenu : MonoBehaviour 
{
	public Button inputs;
	public Button lasers;
	public Button choix;
	public Button titi;
	
	public Button back;
	
	public Text inputsTxt;
	public Text lasersTxt;
	public Text choixTxt;
	public Text titiTxt;
	
	void Start()
	{
		inputs.onClick.AddListener(OnInputsButtonPress);
		lasers.onClick.AddListener(OnLasersButtonPress);
		choix.onClick.AddListener(OnChoixButtonPress);
		titi.onClick.AddListener(OnTitiButtonPress);
		
		back.onClick.AddListener(OnBackButtonPress);
	}
	
	/// <summary>
	/// Each handler sets all four texts, so the result does not depend on which text was showing
	/// before.
	/// </summary>
	public void OnInputsButtonPress()
	{
		inputsTxt.gameObject.SetActive(true);
		lasersTxt.gameObject.SetActive(false);
		choixTxt.gameObject.SetActive(false);
		titiTxt.gameObject.SetActive(false);
	}
	
	public void OnLasersButtonPress()
	{
		inputsTxt.gameObject.SetActive(false);
		lasersTxt.gameObject.SetActive(true);
		choixTxt.gameObject.SetActive(false);
		titiTxt.gameObject.SetActive(false);
	}
	
	public void OnChoixButtonPress()
	{
		inputsTxt.gameObject.SetActive(false);
		lasersTxt.gameObject.SetActive(false);
		choixTxt.gameObject.SetActive(true);
		titiTxt.gameObject.SetActive(false);
	}
	
	public void OnTitiButtonPress()
	{
		inputsTxt.gameObject.SetActive(false);
		lasersTxt.gameObject.SetActive(false);
		choixTxt.gameObject.SetActive(false);
		titiTxt.gameObject.SetActive(true);
	}
	
	public void OnBackButtonPress()
	{
		Application.LoadLevel("MainMenu");
	}
}
