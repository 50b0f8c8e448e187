/*
 * Toggles a pause screen with Escape. While paused, game time stops, the cursor is shown, and a
 * QUIT button loads MenuScene. Main must run before Update, which uses the Player object that Main
 * finds.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	public GUIStyle PauseMenuBG;
	public GUIStyle QuitButton;
	public GUIStyle Loading_ScreenTex;
	public GUIStyle TextStyle;
	
	public bool LoadingScreenOn;
	public bool PauseOn;
	
	private GameObject Player;
	
	public virtual void Update()
	{
		// Update still runs when the time scale is 0, so Escape can also unpause.
		if(Input.GetKeyUp(KeyCode.Escape))
		{ 
			PauseOn = !PauseOn;
			Player.GetComponent<InventoryMenu>().InventoryOpen = false;
		}
		
		// timeScale is written every frame, so it overrides any other change to it.
		if(PauseOn==true)
		{
			Time.timeScale = 0;
			Screen.showCursor = true;
		}
		
		else
			Time.timeScale = 1;
	}
	
	public virtual void OnGUI()
	{
		if(PauseOn)
		{
			GUI.Box(new Rect(0,0,Screen.width, Screen.height), " ", PauseMenuBG);
			
			if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 - 30, 200, 60), "QUIT", QuitButton))
				Application.LoadLevel("MenuScene");
			
			if(LoadingScreenOn == true)
			{
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", Loading_ScreenTex);
				GUI.Box(new Rect(Screen.width/2 - Screen.width/10.66f, Screen.height/2 - Screen.height/19.2f, Screen.width/5.33f, Screen.height/9.6f), "Loading...", TextStyle);
			}
		}
	}
	
	public virtual void Main ()
	{
		Player = GameObject.Find("Player");
	}
}
