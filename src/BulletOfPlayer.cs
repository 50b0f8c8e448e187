/*
 * Flies a projectile along its local forward axis and plays its shot sound on spawn. It is
 * destroyed on any collision, after destroyTime seconds, or on entering an Enemy-tagged trigger
 * after damaging that object's HealthEnemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BulletOfPlayer : MonoBehaviour 
{
	public float speed;
	public float destroyTime;
	public int damage = 50;
	
	public AudioClip audioShot;
	
	public virtual void Start() 
	{
	    StartCoroutine("DestroyGo");
	    
	    if(audio.isPlaying == false)
	    {
	    	audio.clip = audioShot;
	    	audio.Play();
	     }
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		Destroy(gameObject);
	}
    
    public virtual void Update() 
    {
        // Scaling by deltaTime makes speed units per second: a speed of 20 moves 0.4 units per
        // frame at 50 fps.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
    
    public virtual IEnumerator DestroyGo() 
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(gameObject);
    }
    
    public virtual void OnTriggerEnter(Collider other)
	{
		    if (other.gameObject.tag == "Enemy") 
		    {
		    	Debug.Log ("IsHit");
		      ((HealthEnemy)other.GetComponent(typeof(HealthEnemy))).ApplyDamage(damage);
		      Destroy (gameObject);
		    }
	}
}
