/*
 * Tracks an enemy target's hit points, which ApplyDamage lowers, and plays its MisheniOn animation
 * once they reach zero or below. Dead is also pushed to SameTarget's HealthEnemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthEnemy : MonoBehaviour
{
	public GameObject TargetAnimation;
	public GameObject SameTarget;
	public GameObject Target2;
	public float hitPoints = 100.0f; 
	public float hitPointsStart; 
	public bool Dead;
	
	private GameObject GunTestActivateObject;
	
	public virtual void Start() 
	{ 
		hitPointsStart = hitPoints;
	}
	
	public virtual void Update()
	{ 
		if(Dead == true)
			SameTarget.GetComponent<HealthEnemy>().Dead = true;
	
		// Both halves reduce to hitPoints <= 0 and not Dead; for example, 100 minus two 50-damage
		// hits reaches 0.
		if(!(hitPoints > 0) && !Dead || hitPoints == 0 && !Dead)
			StartCoroutine(MisheniDead());
			
			if(!(hitPoints > 0) && !Dead || hitPoints == 0 && !Dead)
				hitPoints = 0;
	}
	
	public virtual void ApplyDamage(float damage) 
	{
        hitPoints -= damage;
    }

    public virtual IEnumerator MisheniDead()
    {
    	// This is set before the first yield, so later Updates do not start this coroutine again.
    	Dead = true;
    	TargetAnimation.animation["MisheniOn"].speed = 1f;
		TargetAnimation.animation.Play("MisheniOn");
		
		yield return new WaitForSeconds(TargetAnimation.animation["MisheniOn"].length);
    }
	
	public virtual void Main () 
	{
		GunTestActivateObject = GameObject.Find("GunTestActivate");	
	}	
}
