/*
 * Level-failed button handlers: Restart reloads the current scene and Home loads MainMenu, and
 * each also sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameFailedScript : MonoBehaviour
{ public GameObject VideoButton;
	public Text cashtext;

	// Use this for initialization
	void Start()
	{
		


	}

	
	public void RestartClicked ()
{

Application.LoadLevel(Application.loadedLevel);
Time.timeScale = 1;
}

public void HomeClicked ()
{

Time.timeScale = 1;
Application.LoadLevel("MainMenu");
}


}
