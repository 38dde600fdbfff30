/*
 * Level-complete button handlers: each sets Time.timeScale to 1 and loads a scene, and Next first
 * increments the C_Level counter saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour
{ 

	public void NextClicked ()
	{
		Time.timeScale = 1;
		int C_level = PlayerPrefs.GetInt("C_Level");
		C_level = C_level + 1;
		PlayerPrefs.SetInt("C_Level", C_level);
		// The counter is saved before this check, so finishing level 15 stores 16 and loads the
		// menu instead of reloading.
		if (C_level > 15) {
			Application.LoadLevel("MainMenu");
		} else {
			Application.LoadLevel(Application.loadedLevel);
		}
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
