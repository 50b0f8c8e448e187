/*
 * Shows a full-screen intro overlay with three captions in turn, driven by a coroutine started in
 * Awake, then hides it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroText : MonoBehaviour
{
	public GUIStyle BG;
	public GUIStyle TextStyle;
	public string SeldarenText;
	public string CalritoText;
	public string MyText;
	public string Select;
	public bool 		Enable = true;
	
	public virtual void Awake(){StartCoroutine(ShowText());}
	
	public virtual IEnumerator ShowText()
	{
		// Timeline: the captions switch at 0.5, 3.0 and 5.5 seconds, and the overlay closes at 8.0
		// seconds.
		yield return new WaitForSeconds(0.5f);
		Select = SeldarenText;
		
		yield return new WaitForSeconds(2.5f);
		Select = CalritoText;
		
		yield return new WaitForSeconds(2.5f);
		Select = MyText;
		
		yield return new WaitForSeconds(2.5f);
		Enable = false;
	}
	
	public virtual void OnGUI()
	{
		if(Enable == true)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", BG);
		// Height is Screen.height/9.6, and the top sits half that above the middle, so the text
		// box is vertically centered.
		GUI.Box(new Rect(Screen.width/2 -Screen.width/4, Screen.height/2 - Screen.height/19.2f, Screen.width/2, Screen.height/9.6f), Select, TextStyle);
		}
	}
}
