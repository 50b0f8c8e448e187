/*
 * Plays the target's audio whenever an object tagged Player enters or leaves this trigger,
 * restarting it each time.
 */
using UnityEngine;

[System.Serializable]
public class PlaySoundNear : MonoBehaviour {

	public	GameObject target;
	
	public virtual void OnTriggerEnter (Collider other)
	{
	if (other.tag == "Player")
	{target.audio.Play();}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
	if (other.tag == "Player")
	{target.audio.Play();}
	}
	
	public virtual void Main () {
}
}
