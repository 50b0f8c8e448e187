/*
 * Opens the target door animation when the Player enters this trigger while Enable is set, and
 * plays it in reverse one second after the Player leaves. The indicator light is tinted green or
 * red each frame to show Enable.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DoorOpen : MonoBehaviour
{
	public GameObject target;
	public GameObject lightchose;
	private bool DoorIsOpened;
	public bool Enable;
	
	public virtual void Update()
	{ 
		if(Enable == true)
			lightchose.renderer.material.SetColor("_TintColor", Color.green);
			
		if(Enable == false)
			lightchose.renderer.material.SetColor("_TintColor", Color.red);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && Enable == true)
		{
			// Speed is set back to 1 because closing leaves it at -1.
			target.animation["DoorOpen"].speed = 1f;
			target.audio.Play();
			target.animation.CrossFade("DoorOpen");
			DoorIsOpened = true;
		}
	}
	
	public virtual IEnumerator OnTriggerExit(Collider other)
	{
		// Only closes a door that this trigger opened.
		if (other.tag == "Player" && DoorIsOpened == true)
		{
			yield return new WaitForSeconds(1);
			target.animation["DoorOpen"].speed = -1f;
			//Animates backwards, making the closing animation much smoother (opposed to it teleporting all at once)
			target.animation["DoorOpen"].time = target.animation["DoorOpen"].length;
			//How to start the animation 100% completed
			target.audio.Play();
			target.animation.CrossFade("DoorOpen");
			DoorIsOpened = false;
		}
	}
}
