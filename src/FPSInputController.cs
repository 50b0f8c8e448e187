using UnityEngine;

[System.Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent (typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;
	
	// Use this for initialization
	public virtual void Awake ()	
	{
		// RequireComponent guarantees a CharacterMotor on this object, so this lookup finds one.
		motor = GetComponent(typeof(CharacterMotor)) as CharacterMotor;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Get the input vector from kayboard or analog stick
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		// A zero vector is skipped because its length of 0 would make the division below invalid.
		if (directionVector != Vector3.zero)
		{
			// Get the length of the directon vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			// Input (0.5, 0, 0) keeps direction (1, 0, 0) and its length becomes 0.25. A diagonal
			// (1, 0, 1) has length 1.414, which is clamped to 1 and stays 1 after squaring.
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		// Apply the direction to the CharacterMotor
		motor.inputMoveDirection = transform.rotation * directionVector;
		// This passes the held state, not the press moment, so holding Jump keeps inputJump true.
		motor.inputJump = Input.GetButton("Jump");
	}
	
}
