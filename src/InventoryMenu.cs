/*
 * Drives an item interaction menu. Each physics step casts a 1.2-unit ray from the screen centre,
 * and a hit on an Items-tagged object makes it the target and swaps in a red crosshair. Releasing
 * Fire2 while over it toggles the menu: opening frees the cursor and stops look and movement, and
 * closing restores them and clears every action flag. An action button closes the menu, sets
 * EnableScript false and calls the matching ItemScript method on the target. ItemScript sets
 * EnableScript back when its text is dismissed.
 */
using UnityEngine;

[System.Serializable]
public class InventoryMenu : MonoBehaviour {

	public GUIStyle InventoryStyle;

	public GUIStyle CrosshairRedStyle;

	public GUIStyle TextStyle;

	public GUIStyle EyeStyle;

	public GUIStyle HandsStyle;

	public GUIStyle MouthStyle;

	public GUIStyle FootStyle;

	public GUIStyle MapStyle;

	public GUIStyle HandgunStyle;

	public Transform ObjectWeInteract;
	
	public bool EnableScript = true;
	
	public bool InventoryOpen;
	
	public bool HandCrosshair;

	public bool Eye;

	public bool Hand;

	public bool Mouth;

	public bool Foot;

	public bool Map;

	public bool Handgun;
	
	public bool MapIcon = true;

	public bool HandgunIcon;

	private GameObject Player;
	
	private Intro IntroScript;
	
	private bool Fire2Released;
	
	public virtual void Update () {
		// Button edges last one frame, and FixedUpdate may run zero or several times in one, so a
		// release is kept here for the next physics step.
		if (Input.GetButtonUp("Fire2") == true)
			Fire2Released = true;
	}
	
	public virtual void FixedUpdate () {
		if (EnableScript == true) {
		// Only bit 10 is set, so the ray tests colliders on layer 10 alone.
		var MaskToUse = 1 << 10;
		RaycastHit hit;
		var Ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
	
		if (Physics.Raycast (Ray,out hit,1.2f,MaskToUse)) {
			if (hit.collider.CompareTag ("Items") == true) {
				HandCrosshair = true;
				ObjectWeInteract = hit.transform;
			}
		} else {
			// Only a miss clears the flag; a layer-10 hit without the Items tag keeps the previous
			// flag and target.
			HandCrosshair = false;
		}
			// OnGUI hides Intro's crosshair while the red one shows, so it is restored here, but
			// only after Intro's wake-up has set CanReplaceCrosshair.
			if (HandCrosshair == false && IntroScript.CanReplaceCrosshair == true) {
				IntroScript.Crosshair = true;
			}
		// Skipped while PauseOn is true, leaving cursor and controls as they are.
		if (InventoryOpen == false && ((PauseMenu)Player.GetComponent("PauseMenu")).PauseOn == false) {
			Screen.showCursor = false;
			((Behaviour)Player.GetComponent("MouseLook")).enabled = true;
			((Behaviour)Player.GetComponent("FPSInputController")).enabled = true;
			((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
			Hand = false;
			Eye = false;
			Mouth = false;
			Foot = false;
			Handgun = false;
			Map = false;
		}
		// The toggle needs the ray on an item, so Fire2 closes the menu only while still aimed at
		// one.
		if (HandCrosshair == true && Fire2Released == true)
			InventoryOpen = !InventoryOpen;
		
		if (InventoryOpen == true) {
			Screen.showCursor = true;
			((Behaviour)Player.GetComponent("MouseLook")).enabled = false;
			((Behaviour)Player.GetComponent("FPSInputController")).enabled = false;
			((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
			}
		}
		// Cleared outside the EnableScript check, so a release during a disabled step is dropped
		// rather than toggling later.
		Fire2Released = false;
	}

	public virtual void OnGUI() {
		if (HandCrosshair == true) {
			IntroScript.Crosshair = false;
			// Centred: at 1920 wide the box is 120 pixels from x 900; its height h/6.85 is offset
			// by about half of it (h/13.71).
			GUI.Box(new Rect(Screen.width/2 - Screen.width/32, Screen.height/2 - Screen.height/13.71f
			, Screen.width/16
			, Screen.height/6.85f),
			" ", CrosshairRedStyle); 
		}
	
		if (InventoryOpen == true) {
			// The panel's top-left corner is the screen centre, so it lies in the lower-right
			// quarter; the buttons are placed relative to that corner.
			GUI.Box(new Rect(Screen.width/2, Screen.height/2
			, Screen.width/2.46f
			, Screen.height/2.4f),
			" ", InventoryStyle); 
		
			// ObjectWeInteract must have an ItemScript, since each button calls it directly.
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/2.81f, Screen.height/2 + Screen.height/96
			, Screen.width/22.85f
			, Screen.height/13.71f),
			new GUIContent(string.Empty, "Foot"), FootStyle)) {
				Foot = true;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().FootFunction();
			}
			
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/3.25f, Screen.height/2 + Screen.height/96
			, Screen.width/22.85f
			, Screen.height/13.71f),
			new GUIContent(string.Empty, "Mouth"), MouthStyle)) {
				Mouth = true;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().MouthFunction();
			}
		
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/3.84f, Screen.height/2 + Screen.height/96
			, Screen.width/22.85f
			, Screen.height/13.71f),
			new GUIContent(string.Empty, "Hand"), HandsStyle)) {
				Hand = true;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().HandFunction();
			}
		
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/4.7f, Screen.height/2 + Screen.height/96
			, Screen.width/22.85f
			, Screen.height/13.71f),
			new GUIContent(string.Empty, "Eye"), EyeStyle)) {
				Eye = true;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().EyeFunction();
			}
			
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/26.66f, Screen.height/2 + Screen.height/9.79f
			, Screen.width/11.42f
			, Screen.height/6.85f),
			new GUIContent(string.Empty, "Map"), MapStyle)) {
				Map = true;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().MapFunction();
			}
			
		if (HandgunIcon == true) {
			if (GUI.Button(new Rect(Screen.width/2 + Screen.width/7.76f, Screen.height/2 + Screen.height/9.79f
			, Screen.width/11.42f
			, Screen.height/6.85f),
			new GUIContent(string.Empty, "Gun"), HandgunStyle)) {
				Handgun = false;
				InventoryOpen = false;
				EnableScript = false;
				ObjectWeInteract.GetComponent<ItemScript>().GunFunction();
			}
			}
		}
		
		// Drawn after the buttons, so GUI.tooltip holds the tooltip of the button under the mouse,
		// shown as its name inside the panel.
		GUI.Label(new Rect(Screen.width/2 + Screen.width/13.33f, Screen.height/2 + Screen.height/43.63f
		, Screen.width/6.83f
		, Screen.height/9.6f),
		GUI.tooltip, TextStyle);
	
	}
	
/// <summary>
/// FixedUpdate and OnGUI dereference Player and IntroScript every frame, so these lookups must run
/// first.
/// </summary>
public virtual void Main () {
	Player = GameObject.Find("Player");
	IntroScript = (Intro)Player.GetComponent("Intro");
	}
}
