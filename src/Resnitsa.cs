using UnityEngine;
using System.Collections;

[System.Serializable]
public class Resnitsa : MonoBehaviour {

	private GameObject Player;
	
	private Intro IntroScript;
	
	/// <summary>
	/// The eyelid coroutine runs only when Intro has IntroEnable set; IntroScript must already be
	/// assigned by Main.
	/// </summary>
	public virtual void Start () {
	    if (IntroScript.IntroEnable == true)
		StartCoroutine(AnimationRes());
	    	
	}
	
	/// <summary>
	/// Plays the eyelid's own default clip and waits for its length.
	/// </summary>
	public virtual IEnumerator AnimationRes () {
		animation.Play();
		yield return new WaitForSeconds(animation.clip.length);
	}
	
	/// <summary>
	/// Finds the scene object named "Player" and takes its Intro component.
	/// </summary>
	public virtual void Main () {
	Player = GameObject.Find("Player");
	IntroScript = (Intro)Player.GetComponent("Intro");
	}
}
