/*
 * Runs a scripted opening. While IntroEnable is set, Awake locks the player's look, movement and
 * inventory and starts the intro animation. After that, pressing E plays the wake-up and hands
 * control back. Coroutines chain each step after the previous clip's length: wake-up, a spoken
 * question, and a reply once an item's mouth action is used, which enables the door trigger.
 * Update and the coroutines share WakeUpEnable, CanAnswer and AnswerBoolean so that each step
 * starts once. OnGUI draws the E prompt and the crosshair from ButtonVisible and Crosshair.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro : MonoBehaviour {

	public GUIStyle TextStyle;
	
	public GUIStyle CrosshairStyle;
	
	public GameObject Dynamic1;
	public ItemScript ItemScriptFirst;
	public GameObject Dynamic2;
	public ItemScript ItemScriptSecond;
	public GameObject Atmot1;
	public GameObject Atmot2;
	
	public GameObject Dialog12;
	public GameObject Dialog122;
	
	public GameObject YesAnswer;
	
	public GameObject IsAnswered1;
	public GameObject IsAnswered2;
	
	private GameObject DoorOpenTrig;
	
	private GameObject Resnitsa1;
	private GameObject Resnitsa2;
	
	private bool CanAnswer;
	
	private bool ButtonVisible;
	
	public bool Crosshair;
	
	public bool IntroEnable = true;
		
	public bool EButtonBoolean;
	public bool AnswerBoolean;
	
	public bool CanReplaceCrosshair;
	
	public	GameObject target;
	
	private bool WakeUpEnable;
	
	public virtual void Awake () {
	    	// With IntroEnable false nothing here runs, so controls stay as they are and none of
	    	// the coroutine chain starts.
	    	if (IntroEnable == true) {
		Crosshair = false;
			((Behaviour)GetComponent("MouseLook")).enabled = false;
		((Behaviour)GetComponent("FPSInputController")).enabled = false;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
		((Behaviour)GetComponent("InventoryMenu")).enabled = false;
		Dynamic1.audio.Play();
		Dynamic2.audio.Play();
		StartCoroutine(AnimationPlay());
		}
	}
	
	public virtual IEnumerator AnimationPlay () {
		target.animation.Play("Intro");
  		yield return new WaitForSeconds(target.animation["Intro"].length);
		Atmot1.audio.Play();
		Atmot2.audio.Play();
		// Only from here can E start the wake-up; Update clears the flag on the first press, so it
		// starts once.
		WakeUpEnable = true;
		ButtonVisible = true;
	}

	public virtual void Update () {
		if (WakeUpEnable == true && Input.GetKey ("e")) {
			StartCoroutine(AnimationAwake());
			WakeUpEnable = false;
			EButtonBoolean = false;
		}
		
		if (CanAnswer == true) {
			// Rewritten every frame while an answer is awaited, so either item's mouth action
			// shows "Yes".
			ItemScriptFirst.MouthString = "Yes";
			ItemScriptSecond.MouthString = "Yes";
			// && binds tighter than ||, so this reads (first item mouthed and AnswerBoolean) or
			// (second item mouthed and AnswerBoolean); Mouth is raised by
			// ItemScript.MouthFunction.
			if (ItemScriptFirst.Mouth == true && AnswerBoolean == true || ItemScriptSecond.Mouth == true && AnswerBoolean == true) {
				StartCoroutine(Answer());
				CanAnswer = false;
				EButtonBoolean = false;
			}
		}
	}
	
	public virtual IEnumerator AnimationAwake () {
		ButtonVisible = false;
		target.animation.Play("WakeUp");
		yield return new WaitForSeconds(target.animation["WakeUp"].length);
		StartCoroutine(Ask());
		Crosshair = true;
		CanReplaceCrosshair = true;
		((Behaviour)GetComponent("MouseLook")).enabled = true;
		((Behaviour)GetComponent("FPSInputController")).enabled = true;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
		((Behaviour)GetComponent("InventoryMenu")).enabled = true;
	}
	
	public virtual IEnumerator Ask () {
		Atmot1.audio.Stop();
		Atmot2.audio.Stop();
		Dialog12.audio.Play();
		Dialog122.audio.Play();
		yield return new WaitForSeconds(Dialog12.audio.clip.length);
		Atmot1.audio.Play();
		Atmot2.audio.Play();
		
		CanAnswer = true;
		AnswerBoolean = true;
	}
	
	public virtual IEnumerator Answer () {
		AnswerBoolean = false;
		Atmot1.audio.Stop();
		Atmot2.audio.Stop();
		ButtonVisible = false;
		YesAnswer.audio.Play();
		yield return new WaitForSeconds(YesAnswer.audio.clip.length);
		StartCoroutine(IsAnswered());
	}
	
	public virtual IEnumerator IsAnswered () {
		IsAnswered1.audio.Play();
		IsAnswered2.audio.Play();
		yield return new WaitForSeconds(IsAnswered2.audio.clip.length);
		// Requires DoorOpenTrig, found in Main, to carry a DoorOpen component.
		DoorOpenTrig.GetComponent<DoorOpen>().Enable = true;
		Atmot1.audio.Play();
		Atmot2.audio.Play();
	}
	
	public virtual void OnGUI () {
		// Centred horizontally: at 1920x1080 the prompt spans x 720 to 1200, starting at y 911.25
		// with height 112.5.
		if (ButtonVisible == true)
			GUI.Box(new Rect(Screen.width/2 - Screen.width/8,Screen.height - Screen.height/6.4f ,Screen.width/4 ,Screen.height/9.6f ), "PRESS E", TextStyle);
		
		if (Crosshair == true) {
			// Sizes come from the height alone, so the mark keeps its shape on any aspect; at 1080
			// high, integer division gives 21 by 22 pixels around the centre.
			GUI.Box(new Rect(Screen.width/2 - Screen.height/100, Screen.height/2 - Screen.height/96, Screen.height/50, Screen.height/48), " ", CrosshairStyle);
		}
	}
	
	/// <summary>
	/// Update and IsAnswered dereference ItemScriptFirst, ItemScriptSecond and DoorOpenTrig, so
	/// these lookups must run before the answer step.
	/// </summary>
	public virtual void Main () {
	Dynamic1 = GameObject.Find("DynamicFirst");
	ItemScriptFirst = (ItemScript)Dynamic1.GetComponent("ItemScript");
	Dynamic2 = GameObject.Find("DynamicSecond");
	ItemScriptSecond = (ItemScript)Dynamic2.GetComponent("ItemScript");
	DoorOpenTrig = GameObject.Find("DoorOpenTrig");
	
	Resnitsa1 = GameObject.Find("Resnitsa1");
	Resnitsa2 = GameObject.Find("Resnitsa2");
	}
}
