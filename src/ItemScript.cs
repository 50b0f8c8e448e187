/*
 * Holds an item's text for each action and shows it in a box near the top of the screen. The
 * action methods, called from InventoryMenu's buttons, pick the text, raise GUIEnable and
 * DialogBox, and set a flag for the body part used. Holding Fire1 while DialogBox is set hides the
 * text and re-enables InventoryMenu; GUIFastDisable does the same at once.
 */
using UnityEngine;


[System.Serializable]
public class ItemScript : MonoBehaviour {

	public GUIStyle TextBG;
	public GUIStyle TextStyle;
	public string HandString;
	public string EyeString;
	public string MouthString;
	public string FootString;
	public string MapString;
	public string GunString;
	public string SelectString;
	public bool DialogBox;
	public bool GUIEnable;
	public bool GunTakePart;
	public bool GunIsTaken;
	public bool Hand;
	public bool Mouth;
	public bool Eye;
	public bool Foot;
	private GameObject Player;
	private InventoryMenu InventoryMenuScript;

public virtual void Update () {
	if (Input.GetButton("Fire1") && DialogBox == true)
	{GUIEnable = false;
		InventoryMenuScript.EnableScript = true;
		Hand = false;
		Foot = false;
		Eye = false;
		Mouth = false;
		} 
	
	}


public virtual void HandFunction () {
// The first branch leaves GunTakePart unchanged, so only one branch runs; the second shows the box
// with whatever SelectString last held.
if (GunTakePart == false) {
SelectString = HandString;
GUIEnable = true;
Hand = true;
DialogBox = true;
}
if (GunTakePart == true) {
GunIsTaken = true;
GUIEnable = true;
GunTakePart = false;
}
}


public virtual void EyeFunction () {
SelectString = EyeString;
GUIEnable = true;
DialogBox = true;
Eye = true;
}


public virtual void MouthFunction () {
SelectString = MouthString;
GUIEnable = true;
DialogBox = true;
Mouth = true;
}


public virtual void FootFunction () {
SelectString = FootString;
GUIEnable = true;
DialogBox = true;
Foot = true;
}


public virtual void MapFunction () {
SelectString = MapString;
GUIEnable = true;
DialogBox = true;
}


public virtual void GunFunction () {
if (GunTakePart == false) {
SelectString = GunString;
GUIEnable = true;
DialogBox = true;
} if (GunTakePart == true) {
GunIsTaken = false;
GUIFastDisable();
}
}


public virtual void GUIFastDisable () {
GUIEnable = false;
InventoryMenuScript.EnableScript = true;
Hand = false;
Foot = false;
Eye = false;
Mouth = false;
}


public virtual void OnGUI () {
	if (GUIEnable == true) {
		// Centred: at 1920x1080 it spans x 360 to 1560 and y 90 to 315, and the text box below is
		// drawn over this background at the same rect.
		GUI.Box(new Rect(Screen.width/2 - Screen.width/3.2f, Screen.height/2 - Screen.height/2.4f
		,Screen.width/1.6f
		,Screen.height/4.8f),
		" ", TextBG);
	
		GUI.Box(new Rect(Screen.width/2 - Screen.width/3.2f, Screen.height/2 - Screen.height/2.4f
		,Screen.width/1.6f
		,Screen.height/4.8f),
		SelectString, TextStyle);
	}
}

public virtual void Main () {
	Player = GameObject.Find("Player");
	InventoryMenuScript = (InventoryMenu)Player.GetComponent("InventoryMenu"); 
}
}
