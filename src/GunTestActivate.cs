/*
 * Runs a shooting-range test. Once the pickup gun is taken, the player is held in place, the held
 * gun is shown and three targets rise. Holding Fire2 raises the camera and hands out of cover to
 * aim, and releasing it ducks back down. Main resolves every scene reference by name and must run
 * before Start or Update, which dereference those fields. Update drives the flow each frame,
 * reading flags from ItemScript and HealthEnemy and starting coroutines for the target and cover
 * animations. MisheniOff ends the session, either when all three target bodies are dead or on
 * Escape.
 */
using UnityEngine;
using System.Collections;

public class GunTestActivate : MonoBehaviour {
public bool Enable2;
public bool ScriptEnable = true;
public bool MisheniRespawn;
public bool GetCover;
/// <summary>
/// Set true by DownCover and cleared by MisheniOff. While it is false, the gun-taken block ducks
/// into cover and snaps the player to x = -9.
/// </summary>
private bool GetCoveredAtStart;
public bool MisheniIsUp;

	GameObject Player;
	Intro IntroScript;
	CharacterController CharacterControllerScript;
	CharacterMotor CharacterMotorScript;
	
	GameObject Misheni1;
	GameObject Misheni2;
	GameObject Misheni3;
	
	GameObject WallRoom2Back;
	ChangeMaterial ChangeMaterialScript;
	
	GameObject SpawnBullet;
	fireAttack fireAttackScript;
	
	GameObject Magaz;
	GameObject Rukoyati;
	GameObject Stvol;
	GameObject triagsGun;
	GameObject triagsGun001;
	
	GameObject Hands;
	HandsIntro HandsIntroScript;
	
	
	GameObject Magaz2;
	GameObject Rukoyati2;
	GameObject Stvol2;
	GameObject triagsGun2;
	GameObject triagsGun0012;
	
	InterfaceGUI InterfaceGUIScript;
	ItemScript ItemScriptScript;
	
	GameObject MisheniBody1;
	GameObject MisheniBody2;
	GameObject MisheniBody3;
	
public bool GunTestFinished;

	GameObject HandsLeft;
	GameObject HandsRight001;
	
	public void Start () {
		Hands.animation["HandsGunCover"].layer = 1;
	}
	
	public void Update () {

// Runs once, because GunTestFinished blocks repeats. After all three target bodies report Dead,
// the session ends and both hand meshes are hidden.
if (MisheniBody3.GetComponent <HealthEnemy>().Dead == true &&
			MisheniBody2.GetComponent <HealthEnemy>().Dead == true &&
			MisheniBody1.GetComponent <HealthEnemy>().Dead == true && !GunTestFinished) {
MisheniOff();
HandsRight001.renderer.enabled = false;
HandsLeft.renderer.enabled = false;
GunTestFinished = true;
	}

	// Keeps the cover clip within range after reversed or forward playback. The negated test also
	// resets NaN, since every comparison with NaN is false.
	if (!(Hands.animation["HandsGunCover"].time >= 0)) {Hands.animation["HandsGunCover"].time = 0;}
	if (!(Hands.animation["HandsGunCover"].normalizedTime <= 1)) {Hands.animation["HandsGunCover"].normalizedTime = 1;}

// Reapplied every frame while Enable2 is true. GunTestScene1 sets Enable2 after its intro audio.
if (Enable2 == true) {
Stvol2.tag = "Items";
Stvol2.layer = 10;
}

// Runs every frame while the gun is held and ScriptEnable is true. MisheniUp is started each
// frame, but its MisheniIsUp guard makes the targets rise only once.
if (ItemScriptScript.GunIsTaken == true && ScriptEnable == true) {
StartCoroutine("MisheniUp");
GunVisibilityOn();
(Player.GetComponent("InventoryMenu") as Behaviour).enabled = false;
(Player.GetComponent("MouseLook") as Behaviour).enabled = true;
(Camera.main.GetComponent("MouseLook") as Behaviour).enabled = true;
(Player.GetComponent("FPSInputController") as Behaviour).enabled = false;
Player.GetComponent <InventoryMenu>().HandgunIcon = true;
fireAttackScript.ScriptEnabled = true;

// With the motor and controller disabled, the player stays at the range position while aiming.
CharacterMotorScript.enabled = false;
CharacterControllerScript.enabled = false;

// First pass only. DownCover sets GetCoveredAtStart, so the duck and the x = -9 snap do not
// repeat.
if (!GetCoveredAtStart) //if player didn't get covered at start
{
StartCoroutine("DownCover");

Vector3 PlayerPos = Player.transform.position;
PlayerPos.x = -9;
Player.transform.position = PlayerPos;
}

// GetCover tracks the aim state, so each press or release starts only one cover coroutine: holding
// Fire2 rises out of cover, and releasing it ducks back.
if (Input.GetButtonUp ("Fire2") && GetCover == true)
	{
GetCover = false;
StartCoroutine("DownCover");
	}

if (Input.GetButton ("Fire2") && GetCover == false)
	{
IntroScript.Crosshair = true;
GetCover = true;
StartCoroutine("UpCover");
	}

// MisheniOff clears ScriptEnable, so this whole block stops running after Escape.
if (Input.GetKey ("escape")) {
MisheniOff();
}
}

// While the gun is not held, the pickup copy is shown again every frame.
if (ItemScriptScript.GunIsTaken == false) {
PutGunBack();
}
}

	public void OnTriggerEnter (Collider other) {	
	if (other.tag == "Player" && Enable2 == true) {
StartCoroutine("MisheniUp");
	}
	}
	
	/// <summary>
	/// Raises the targets by playing MisheniOn backwards from its last frame, so the clip's forward
	/// direction is the lowering motion used by MisheniDown. The wall's ao flag is set 0.3 s later.
	/// </summary>
	public IEnumerator MisheniUp() {
	
	if (!MisheniIsUp) {
Misheni1.animation["MisheniOn"].speed = -1;  
Misheni2.animation["MisheniOn"].speed = -1;  
Misheni3.animation["MisheniOn"].speed = -1;  
Misheni1.animation["MisheniOn"].time = Misheni1.animation["MisheniOn"].length;
Misheni2.animation["MisheniOn"].time = Misheni2.animation["MisheniOn"].length;
Misheni3.animation["MisheniOn"].time = Misheni3.animation["MisheniOn"].length;
Misheni1.animation.Play ("MisheniOn");
Misheni2.animation.Play ("MisheniOn");
Misheni3.animation.Play ("MisheniOn");
MisheniIsUp = true;
yield return new WaitForSeconds (0.3f);
ChangeMaterialScript.ao = true;
	}
	}
	
	/// <summary>
	/// Only lowers the targets if they are up, so an exit without a prior rise does not end the
	/// session.
	/// </summary>
	public void OnTriggerExit (Collider other) {
	if (other.tag == "Player" && Enable2 == true && MisheniIsUp == true) {
MisheniOff();
	}
	}
	
	/// <summary>
	/// Plays MisheniOn forward to lower the targets and clears the wall flag after 0.5 s.
	/// MisheniIsUp is cleared at once, so MisheniUp can run again.
	/// </summary>
	public IEnumerator MisheniDown() {
Misheni1.animation["MisheniOn"].speed = 1;  
Misheni2.animation["MisheniOn"].speed = 1;  
Misheni3.animation["MisheniOn"].speed = 1;  
Misheni1.animation.Play ("MisheniOn");
Misheni2.animation.Play ("MisheniOn");
Misheni3.animation.Play ("MisheniOn");
MisheniIsUp = false;
yield return new WaitForSeconds (0.5f);
ChangeMaterialScript.ao = false;
	}
	
	/// <summary>
	/// Hides the pickup gun parts and the Stvol2 collider, shows the held gun parts and switches
	/// the hands to the gun pose.
	/// </summary>
	public void GunVisibilityOn() {
ItemScriptScript.GUIFastDisable();
Stvol2.renderer.enabled = false;
Stvol2.collider.enabled = false;
Magaz2.renderer.enabled = false;
Rukoyati2.renderer.enabled = false;
triagsGun2.renderer.enabled = false;
triagsGun0012.renderer.enabled = false;

Stvol.renderer.enabled = true;
Magaz.renderer.enabled = true;
Rukoyati.renderer.enabled = true;
triagsGun.renderer.enabled = true;
triagsGun001.renderer.enabled = true;
HandsIntroScript.HandsGun();
(Player.GetComponent("FPSInputController") as Behaviour).enabled = false;
(Player.GetComponent("InventoryMenu") as Behaviour).enabled = false;
}
	
	/// <summary>
	/// Ducks into cover by playing the camera and hands clips forward. UpCover plays the same clips
	/// backwards from their end.
	/// </summary>
	public IEnumerator DownCover()
	{
	GetCoveredAtStart = true;
	
Camera.main.animation["DownCover"].speed = 1;
Camera.main.animation.Play("DownCover");

Hands.animation["HandsGunCover"].speed = 1;
Hands.animation.Play ("HandsGunCover");
yield return new WaitForSeconds (Camera.main.animation["DownCover"].length);
	}
	
	public IEnumerator UpCover()
	{
Camera.main.animation["DownCover"].speed = -1;  
Camera.main.animation["DownCover"].time = Camera.main.animation["DownCover"].length;
Camera.main.animation.Play ("DownCover");

Hands.animation["HandsGunCover"].speed = -1;  
Hands.animation["HandsGunCover"].time = Hands.animation["HandsGunCover"].length;
Hands.animation.Play ("HandsGunCover");

yield return new WaitForSeconds (Camera.main.animation["DownCover"].length);
	}
	
	public void GunVisibilityOff() {
Magaz.renderer.enabled = false;
Stvol.renderer.enabled = false;
Rukoyati.renderer.enabled = false;
triagsGun.renderer.enabled = false;
triagsGun001.renderer.enabled = false;
HandsIntroScript.HandsStand();
fireAttackScript.ScriptEnabled = false;
Stvol2.collider.enabled = true;
	}
	
		public void PutGunBack() {
Magaz2.renderer.enabled = true;
Stvol2.renderer.enabled = true;
Rukoyati2.renderer.enabled = true;
triagsGun2.renderer.enabled = true;
triagsGun0012.renderer.enabled = true;
Player.GetComponent <InventoryMenu>().HandgunIcon = false;
	}
	
	/// <summary>
	/// Lowers the targets, re-enables the pickup collider, stops firing, and hands movement, input
	/// and the inventory back to the player.
	/// </summary>
	public void MisheniOff() {
StartCoroutine("MisheniDown");
Stvol2.collider.enabled = true;
ScriptEnable = false;
fireAttackScript.ScriptEnabled = false;
(Player.GetComponent("FPSInputController") as Behaviour).enabled = true;
(Player.GetComponent("InventoryMenu") as Behaviour).enabled = true;
HandsIntroScript.HandsStand();
CharacterMotorScript.enabled = true;
CharacterControllerScript.enabled = true;
GetCoveredAtStart = false;
	}
	
	/// <summary>
	/// Resolves every reference by scene object name. All other methods rely on these fields being
	/// set.
	/// </summary>
	public void Main() {
Player = GameObject.Find("Player");
IntroScript = Player.GetComponent<Intro>();
CharacterControllerScript = Player.GetComponent<CharacterController>();
CharacterMotorScript = Player.GetComponent<CharacterMotor>();
Misheni1 = GameObject.Find("Misheni1");
Misheni2 = GameObject.Find("Misheni2");
Misheni3 = GameObject.Find("Misheni3");
WallRoom2Back = GameObject.Find("WallRoom2Back");
ChangeMaterialScript = WallRoom2Back.GetComponent<ChangeMaterial>();
SpawnBullet = GameObject.Find("SpawnBullet");
fireAttackScript = SpawnBullet.GetComponent<fireAttack>();
Magaz = GameObject.Find("Magaz");
Rukoyati = GameObject.Find("Rukoyati");
Stvol = GameObject.Find("Stvol");
triagsGun = GameObject.Find("triagsGun");
triagsGun001 = GameObject.Find("triagsGun001");
Hands = GameObject.Find("Hands");
HandsIntroScript = Hands.GetComponent<HandsIntro>();
Magaz2 = GameObject.Find("Magaz2");
Rukoyati2 = GameObject.Find("Rukoyati2");
Stvol2 = GameObject.Find("Stvol2");
triagsGun2 = GameObject.Find("triagsGun2");
triagsGun0012 = GameObject.Find("triagsGun0012");
InterfaceGUIScript = Player.GetComponent<InterfaceGUI>();
ItemScriptScript = Stvol2.GetComponent<ItemScript>();
MisheniBody1 = GameObject.Find("MisheniBody1");
MisheniBody2 = GameObject.Find("MisheniBody2");
MisheniBody3 = GameObject.Find("MisheniBody3");
HandsLeft = GameObject.Find("HandsLeft");
HandsRight001 = GameObject.Find("HandsRight001");
	}
}
