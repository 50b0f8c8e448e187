// Stand-ins for the two Unity Standard Assets scripts that the game uses, in the global namespace as in
// Unity.
using UnityEngine;

/// <summary>Stand-in for Standard Assets' CharacterMotor: moves its object by inputMoveDirection at a
/// walking speed each frame, and holds inputJump.</summary>
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection;
	public bool inputJump;
	/// <summary>Units a second.</summary>
	public float speed = 2;

	void Update() { transform.position += inputMoveDirection * speed * Time.deltaTime; }
}

/// <summary>Stand-in for Standard Assets' MouseLook: a plain behaviour that the game switches on and off;
/// the host turns the player while it is on.</summary>
public class MouseLook : MonoBehaviour { }
