/*
 * Fires the held handgun while the gun test enables it. Holding Fire2 to aim and Fire1 to shoot
 * spawns a bullet and muzzle flash, raycasts for hits and counts down the magazine. The reload
 * button refills the magazine after the reload clip. Update gates everything on ScriptEnabled and
 * FireOn, which GunTestActivate and Reloading toggle. Main must run before Start.
 */
using UnityEngine;
using System.Collections;

public class fireAttack : MonoBehaviour {
	
	public GUIStyle AmmoStyle;
	
	public int damage = 50;
	public GameObject Bullet;
	public Transform spawnBullet;
	public GameObject flash;
	public float fireRate = 0.5f;
	private float nextFire;
	public float FullAmmo = 15;
	public int AmmoToReload = 15;
	public float AmmoCount;
	public float Ammo;
	public bool FireOn = true;
	public bool ScriptEnabled;
	
	public AudioClip audioReload;
	
	public GameObject BulletMarkDecal;
	public float DecalDisp = 0.01f;
	public float Range = 1000;
	
	GameObject Hands;
	
	GameObject Player;
	InterfaceGUI InterfaceGUIScript;
	
	GameObject GunTestActivateObject;
	GunTestActivate GunTestActivateScript;
	
	public void Start(){
	Hands.animation["HandsGunShot"].layer = 1;
	Hands.animation["HandsGunReload"].layer = 2;
	}
	
	public void Update () {
// Copied every frame so the GUI shows the current magazine count.
AmmoCount = FullAmmo;
if(ScriptEnabled == true){
 
// Reload is ignored while aiming out of cover (GetCover true). FireOn stays false until Reloading
// finishes.
if (Input.GetButtonUp ("ReloadButton") && !GunTestActivateScript.GetCover)  
		{
FireOn = false;
StartCoroutine("Reloading");
		}
// An empty magazine blocks firing until a reload sets FireOn back.
if (FullAmmo == 0) FireOn = false;
		


if (FireOn == true) {
AttackOn();
}
}
}
	
	public void AttackOn (){
if(Input.GetButton ("Fire1")) {
 // With fireRate 0.5, a shot at Time.time 2.0 sets nextFire to 2.5, so the next shot needs
 // Time.time above 2.5.
 if(Time.time > nextFire) {
 		  if(Input.GetButton ("Fire2"))
			{		
nextFire = Time.time + fireRate;
Hands.animation.Play ("HandsGunShot");
new WaitForSeconds (1);
RayShoot();
Instantiate (Bullet, spawnBullet.position, transform.rotation);
Instantiate (flash, spawnBullet.position, transform.rotation);
Ammo = FullAmmo - 1;
FullAmmo = Ammo;
			}
		}
	}
		
}
	
	
	
public IEnumerator Reloading(){
Hands.animation.Play ("HandsGunReload");
		  if (!audio.isPlaying)
        		{
          		audio.clip = audioReload;
 				audio.Play();
        		}
		
		yield return new WaitForSeconds (Hands.animation["HandsGunReload"].length);
// The magazine refills only after the reload clip's full length.
FullAmmo = AmmoToReload;		
FireOn = true;
}

	
	
	
	
	
	
	/// <summary>
	/// Casts forward from this object up to Range. Enemy hits get a decal and take damage, while
	/// Target hits get only the decal.
	/// </summary>
	public void RayShoot() {
		RaycastHit hit = new RaycastHit();
     	Vector3 forward = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, forward, out hit, Range))
		{ //check each tag separately

if(hit.collider.gameObject.CompareTag ("Enemy")) {
Debug.Log ("Enemy");
BulletMarkDecal.transform.position = hit.point; //Sets position of object
// Offsetting by DecalDisp along the normal lifts the decal off the surface. Parenting it to the
// hit transform makes it follow that object.
GameObject Decal = Instantiate(BulletMarkDecal, hit.point + (hit.normal * DecalDisp), 
Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
Decal.transform.parent = hit.transform; 
Destroy(Decal, 10); //makes decal un-appear over time

((HealthEnemy) hit.collider.GetComponent (typeof(HealthEnemy))).ApplyDamage (damage);
}	
if(hit.collider.gameObject.CompareTag ("Target")) {
Debug.Log ("Target");
BulletMarkDecal.transform.position = hit.point; //Sets position of object
GameObject Decal2 = Instantiate(BulletMarkDecal, hit.point + (hit.normal * DecalDisp), 
Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
Decal2.transform.parent = hit.transform; 
Destroy(Decal2, 10); //makes decal un-appear over time
}
}
}
	
	
		
/// <summary>
/// Draws only while the gun is active. At 1920x1080 the box sits at x 1440, y 225 and is about 360
/// by 225 pixels.
/// </summary>
public void OnGUI () {
		if (ScriptEnabled == true)
		{GUI.Box (new Rect (Screen.width - (Screen.width / 4), (Screen.height / 4.8f), (Screen.width / 5.33f), (Screen.height / 4.8f)), AmmoCount.ToString () + "/∞", AmmoStyle); 
		}		
}

public void Main() {
Hands = GameObject.Find("Hands");
Player = GameObject.Find("Player");
InterfaceGUIScript = Player.GetComponent<InterfaceGUI>();
GunTestActivateObject = GameObject.Find("GunTestActivate");
GunTestActivateScript = GunTestActivateObject.GetComponent<GunTestActivate>();
}
}
