/*
 * Plays a one-time intro when the player first enters the trigger. Ambient audio is paused and
 * three room sources play. After the first clip's length, the gun test is armed and three
 * ChangeMaterial flags are set before ambient audio resumes. Main must run first.
 */
using UnityEngine;
using System.Collections;

public class GunTestScene1 : MonoBehaviour {
	
public bool TriggerEnable = true;
bool ScriptStart;

	GameObject Player;
	Intro IntroScript;
	
public GameObject DynamicRoom21;
public GameObject DynamicRoom22;
public GameObject DynamicRoom23;
	
	GameObject GunTumble;
	ChangeMaterial ChangeMaterialScript1;
	
	GameObject GunTestActivateObject;
	GunTestActivate GunTestActivateScript;
	
	GameObject TvEcran1;
	ChangeMaterial ChangeMaterialScript2;
	
	GameObject TvEcran2;
	ChangeMaterial ChangeMaterialScript3;
	
	public void OnTriggerEnter (Collider other) {
	if (other.tag == "Player" && TriggerEnable == true) {
	ScriptStart = true;
	TriggerEnable = false;
	}
}
	
	public void Update () {
		// The coroutine runs synchronously up to its first yield and clears ScriptStart in the
		// same call, so it starts only once.
		if (ScriptStart == true) StartCoroutine("GunTestRoom");
	}
	
	public IEnumerator GunTestRoom() {
		ScriptStart = false;
		IntroScript.Atmot1.audio.Stop();
		IntroScript.Atmot2.audio.Stop();
DynamicRoom21.audio.Play();
DynamicRoom22.audio.Play();
DynamicRoom23.audio.Play();
// For a 4 s clip on DynamicRoom21, the room is armed 4 s after entry. The other two clips are not
// waited on.
yield return new WaitForSeconds (DynamicRoom21.audio.clip.length);
GunTestActivateScript.Enable2 = true;
ChangeMaterialScript1.ao = true;
ChangeMaterialScript2.ao = true;
ChangeMaterialScript3.ao = true;
IntroScript.Atmot1.audio.Play();
IntroScript.Atmot2.audio.Play();
	}
	
	public void Main() {
		Player = GameObject.Find("Player");
		IntroScript = Player.GetComponent<Intro>();
		GunTumble = GameObject.Find("GunTumble");
		ChangeMaterialScript1 = GunTumble.GetComponent<ChangeMaterial>();
		GunTestActivateObject = GameObject.Find("GunTestActivate");
		GunTestActivateScript = GunTestActivateObject.GetComponent<GunTestActivate>();
		TvEcran1 = GameObject.Find("TvEcran1");
		ChangeMaterialScript2 = TvEcran1.GetComponent<ChangeMaterial>();
		TvEcran2 = GameObject.Find("TvEcran2");
		ChangeMaterialScript3 = TvEcran2.GetComponent<ChangeMaterial>();
	}
}
