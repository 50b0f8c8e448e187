/*
 * Shows material1 from Start and switches to material2 once the DoorOpen script on DoorOpenTrig
 * reports Enable.
 */
using UnityEngine;

public class WelcomeDoorOpen : MonoBehaviour {
	public Material[] material1;
	public Material[] material2;
	
	GameObject DoorOpenTrig;
	DoorOpen DoorOpenScript;
	
	public void Start() {
    renderer.materials = material1;
	}

	public void Update() {
		// Nothing switches back to material1 afterwards.
		if (DoorOpenScript.Enable == true) renderer.materials = material2;
	}
	
	public void Main() {
		DoorOpenTrig = GameObject.Find("DoorOpenTrig");
		DoorOpenScript = DoorOpenTrig.GetComponent<DoorOpen>();
	}
}
