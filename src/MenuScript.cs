/*
 * Draws the main menu's two image buttons. New loads scene 1Room and turns on a full-screen
 * Loading overlay; Quit exits the application.
 */
using UnityEngine;

[System.Serializable]
public class MenuScript : MonoBehaviour
{
	public GUIStyle NewButton;
	public GUIStyle QuitButton;
	public GUIStyle Loading_ScreenTex;
	public GUIStyle TextStyle;
	
	public bool LoadingScreenOn;
	
	public Texture[] textures;
	 
	public float changeInterval = 0.24f;
	
	public virtual void OnGUI()
	{
		// Sizes are screen fractions: at 1920 wide, the button starts at 960 - 528.9 = 431.1 and
		// is 432.4 wide.
		if(GUI.Button (new Rect(Screen.width/2 -Screen.width/3.63f, Screen.height/2 - Screen.height/96, Screen.width/4.44f, Screen.height/12), string.Empty, NewButton))
		{
			LoadingScreenOn = true;
			Application.LoadLevel("1Room");
		}
		
		if(GUI.Button (new Rect(Screen.width/2 -Screen.width/3.55f, Screen.height/2  + Screen.height/9.6f, Screen.width/8.88f, Screen.height/12), string.Empty, QuitButton))
			Application.Quit();
		
		// Drawn after the buttons so that it lies on top of them.
		if(LoadingScreenOn == true)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", Loading_ScreenTex);
			GUI.Box(new Rect(Screen.width/2 - Screen.width/10.66f, Screen.height/2 - Screen.height/19.2f, Screen.width/5.33f, Screen.height/9.6f), "Loading...", TextStyle);
		}
	}
}
