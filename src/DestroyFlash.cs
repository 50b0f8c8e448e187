using UnityEngine;
using System.Collections;

//When Starts, starts the DestroyGo Coroutine. This one is just a thing that destroys the gameobject it/s attatched to after 1 second.

[System.Serializable]
public class DestroyFlash : MonoBehaviour
{
		public virtual void Start()
		{
				// Started by name, so StopCoroutine("DestroyGo") can cancel the pending destroy.
				StartCoroutine("DestroyGo");
		}
		
		public virtual IEnumerator DestroyGo()
		{
				// WaitForSeconds uses scaled time, so with Time.timeScale at zero the object is
				// never destroyed.
				yield return new WaitForSeconds(1);
				Object.Destroy(gameObject);
		}
		
		public virtual void Main()
		{
		}
}
