/*
 * Turns the rotate-arrow flags set by InterfaceGUI into yaw on the Player object and clamped pitch
 * on the main camera. Main must run before Update, because Update reads both fields that Main
 * looks up.
 */
using UnityEngine;

[System.Serializable]
public class CameraRotate : MonoBehaviour
{
	public float 	RotateUp = -1;
	public float 	RotateDown = 1;
	public float 	RotateLeft = -1;
	public float 	RotateRight = 1;
	public float 	Vertical;
	public float 	Horizontal;
	public bool		Enable = true;
	public bool		CharacterRotate;
	public bool al;
	private GameObject Player;
	private InterfaceGUI InterfaceGUIScript;
	
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public float rotationX = 0F;
	public float rotationY = 0F; 
	
	public virtual void Update ()
	{
		if(Enable==true)
		{
			// Opposite arrows cancel, so holding Up and Down gives -1 + 1 = 0. When Enable is
			// false, the last values are kept and applied again.
			Vertical = 0;
			Horizontal = 0;
			if(InterfaceGUIScript.UpArrowRotate==true)
				Vertical += RotateUp;
			if(InterfaceGUIScript.DownArrowRotate==true)
				Vertical += RotateDown;
			if(InterfaceGUIScript.LeftArrowRotate==true)
				Horizontal += RotateLeft;
			if(InterfaceGUIScript.RightArrowRotate==true)
				Horizontal += RotateRight;			
		}
		
		if (CharacterRotate == true)
		{
			// There is no deltaTime here, so turning happens per frame: holding RightArrowRotate
			// with sensitivityX 15 adds 15 degrees every frame.
			rotationX = Player.transform.localEulerAngles.y + Horizontal * sensitivityX;
			Player.transform.localEulerAngles = new Vector3(0, rotationX, 0);
		}
		
		if(al == true)
		{
			rotationY += Vertical * sensitivityY;
			// For example, rotationY 55 plus 15 gives 70, which is clamped to 60.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			Camera.main.transform.localEulerAngles = new Vector3(rotationY, 0, 0);
		}
	}
	
	public virtual void Main ()
	{
		Player = GameObject.Find("Player");
		InterfaceGUIScript = (InterfaceGUI)Player.GetComponent("InterfaceGUI");
	}
}
