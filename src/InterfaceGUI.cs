/*
 * Drives an in-world touch or mouse control panel. Each frame it raycasts from the main camera at
 * the pointer and sets public flags for the movement arrows, rotate arrows and fire button, which
 * other scripts such as CameraRotate read. It also toggles CoverButton, which switches the hands
 * and the button textures. Main must run before Update or the show/hide methods, since they use
 * the objects it finds by name. EnableGUI, DisableGUI, FireGUIEnable and FireGUIDisable show or
 * hide groups of those objects.
 */
using UnityEngine;

[System.Serializable]
public class InterfaceGUI : MonoBehaviour 
{
	public			Texture FireButtonText1;
	public			Texture FireButtonText2;
	public			Texture CoverButtonText1;
	public			Texture CoverButtonText2;
	
	/// <summary>
	/// When false, Update still applies the CoverButton visuals but leaves every input flag and
	/// CoverButton unchanged.
	/// </summary>
	public bool	Enable;
	
	/// <summary>
	/// PC and Mobile are independent; if both are true, both input blocks run in the same frame.
	/// </summary>
	public bool	PC;
	public bool	Mobile;
	/// <summary>
	/// Movement flags latch: once set, they stay true until a touch ends or Fire1 is released.
	/// </summary>
	public bool UpArrow;
	public bool DownArrow;
	public bool LeftArrow;
	public bool RightArrow;
	/// <summary>
	/// Rotate flags and FireButton are cleared at the start of each input block, so they are true
	/// only in frames where the pointer is on that button.
	/// </summary>
	public bool UpArrowRotate;
	public bool DownArrowRotate;
	public bool LeftArrowRotate;
	public bool RightArrowRotate;
	public bool FireButton;
	/// <summary>
	/// Starts true, which is the state with hands hidden and the first textures.
	/// </summary>
	public bool CoverButton = true;
	
	private GameObject DownArrowObject;
	private GameObject UpArrowObject;
	private GameObject RightArrowObject;
	private GameObject LeftArrowObject;
	private GameObject DownArrowRotateObject;
	private GameObject UpArrowRotateObject;
	private GameObject RightArrowRotateObject;
	private GameObject LeftArrowRotateObject;
	private GameObject CoverButtonObject;
	private GameObject FireButtonObject;
	/// <summary>
	/// The hand objects are shown only while CoverButton is false.
	/// </summary>
	private GameObject HandsLeft;
	private GameObject HandsRight001;
	
	//MOVEMENT///
	public bool	MovePart = true;
	//ROTATE//
	public bool	RotatePart = true;
	
	public virtual void Update()
	{
		// This is applied every frame, so the visuals follow CoverButton however it changes.
		if(CoverButton == true)
		{
			HandsRight001.renderer.enabled = false;
			HandsLeft.renderer.enabled = false;
			FireButtonObject.renderer.material.mainTexture = FireButtonText1;
			CoverButtonObject.renderer.material.mainTexture = CoverButtonText1;
		}
		
		if(CoverButton == false)
		{
			HandsRight001.renderer.enabled = true;
			HandsLeft.renderer.enabled = true;
			FireButtonObject.renderer.material.mainTexture = FireButtonText2;
			CoverButtonObject.renderer.material.mainTexture = CoverButtonText2;
		}

		// The bit mask 1 << 9 = 512 selects physics layer 9 only, so only colliders on that layer
		// can be hit.
		int Layers = 1 << 9;
		
		if(Enable==true)
		{
			if(Mobile == true)
			{
				UpArrowRotate = false;
				DownArrowRotate = false;
				LeftArrowRotate = false;
				RightArrowRotate = false;
				
				FireButton = false;
				
				// Every touch is checked in order. A touch that ends clears the four movement
				// flags, even if an earlier touch in this same loop set them.
				for(int i = 0; i < Input.touchCount; ++i)
				{
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						UpArrow = false;
						DownArrow = false;
						LeftArrow = false;
						RightArrow = false;
					}
					
						// Only stationary touches press buttons; a touch that is moving over a
						// button sets nothing that frame.
						if(Input.GetTouch(i).phase == TouchPhase.Stationary)
						{
							RaycastHit Hit = new RaycastHit();
							Ray Ray1 = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
							
							// The ray is only 1 unit long, so the button colliders must lie within
							// 1 unit of the camera.
							if(Physics.Raycast(Ray1, out Hit, 1.0f, Layers))
							{
								if(Hit.collider.CompareTag("UpArrow") == true)
									UpArrow = true;
							
								if(Hit.collider.CompareTag("DownArrow") == true)
									DownArrow = true;
							
								if(Hit.collider.CompareTag("LeftArrow") == true)
									LeftArrow = true;
							
								if(Hit.collider.CompareTag("RightArrow") == true)
									RightArrow = true;
								
								if(Hit.collider.CompareTag("UpArrowRotate") == true)
									UpArrowRotate = true;
							
								if(Hit.collider.CompareTag("DownArrowRotate") == true)
									DownArrowRotate = true;
							
								if(Hit.collider.CompareTag("LeftArrowRotate") == true)
									LeftArrowRotate = true;
							
								if(Hit.collider.CompareTag("RightArrowRotate") == true)
									RightArrowRotate = true;
								
								if(Hit.collider.CompareTag("FireButton") == true)
									FireButton = true;
							}
						}
						
						// CoverButton toggles once, on the frame its touch ends, rather than while
						// it is held.
						if(Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							RaycastHit Hit = new RaycastHit();
							Ray Ray1 = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
							
							if(Physics.Raycast(Ray1, out Hit, 1.0f, Layers))
							{
								if(Hit.collider.CompareTag("CoverButton") == true)
								{
									CoverButton = !CoverButton;
								}
							}
						}
				}
			}
			
			if(PC == true)
			{
				// Releasing the mouse button anywhere clears the movement flags. On that frame
				// GetButton is false, so the held block below cannot set them again.
				if(Input.GetButtonUp("Fire1"))
				{
					UpArrow = false;
					DownArrow = false;
					LeftArrow = false;
					RightArrow = false;
				}
				
				UpArrowRotate = false;
				DownArrowRotate = false;
				LeftArrowRotate = false;
				RightArrowRotate = false;
				
				FireButton = false;
				
				// Holding Fire1 casts from the mouse position every frame, the PC counterpart of a
				// stationary touch.
				if(Input.GetButton("Fire1"))
				{
					Ray Ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Hit = new RaycastHit();
					
					if(Physics.Raycast(Ray1, out Hit, 1.0f, Layers))
					{
						if(Hit.collider.CompareTag("UpArrow") == true)
							UpArrow = true;
						
						if(Hit.collider.CompareTag("DownArrow") == true)
							DownArrow = true;
						
						if(Hit.collider.CompareTag("LeftArrow") == true)
							LeftArrow = true;
						
						if(Hit.collider.CompareTag("RightArrow") == true)
							RightArrow = true;
						
						if(Hit.collider.CompareTag("UpArrowRotate") == true)
							UpArrowRotate = true;
						
						if(Hit.collider.CompareTag("DownArrowRotate") == true)
							DownArrowRotate = true;
						
						if(Hit.collider.CompareTag("LeftArrowRotate") == true)
							LeftArrowRotate = true;
						
						if(Hit.collider.CompareTag("RightArrowRotate") == true)
							RightArrowRotate = true;
						
						if(Hit.collider.CompareTag("FireButton") == true)
							FireButton = true;
					}
				}
				
				// As on the touch path, cover toggles on release, and only if the pointer is still
				// over the cover button.
				if(Input.GetButtonUp("Fire1"))
				{
					Ray Ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Hit = new RaycastHit();	
					
					if(Physics.Raycast(Ray1, out Hit, 1.0f, Layers))
					{
						if(Hit.collider.CompareTag("CoverButton") == true)
						{
							CoverButton = !CoverButton;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Turning the colliders off as well removes the buttons from the layer-9 raycasts, so hidden
	/// buttons cannot be pressed.
	/// </summary>
	public virtual void FireGUIEnable()
	{
		FireButtonObject.renderer.enabled = true;
		FireButtonObject.collider.enabled = true;
		CoverButtonObject.renderer.enabled = true;
		CoverButtonObject.collider.enabled = true;
	}
	
	public virtual void FireGUIDisable()
	{
		FireButtonObject.renderer.enabled = false;
		FireButtonObject.collider.enabled = false;
		CoverButtonObject.renderer.enabled = false;
		CoverButtonObject.collider.enabled = false;
	}
	
	/// <summary>
	/// Shows or hides the movement and rotate arrow groups separately according to MovePart and
	/// RotatePart; each group is always set one way or the other.
	/// </summary>
	public virtual void EnableGUI()
	{
		if(MovePart == true)
		{
			DownArrowObject.renderer.enabled = true;
			DownArrowObject.collider.enabled = true;
			UpArrowObject.renderer.enabled = true;
			UpArrowObject.collider.enabled = true;
			RightArrowObject.renderer.enabled = true;
			RightArrowObject.collider.enabled = true;
			LeftArrowObject.renderer.enabled = true;
			LeftArrowObject.collider.enabled = true;
		}
		
		if(RotatePart == true)
		{
			DownArrowRotateObject.renderer.enabled = true;
			DownArrowRotateObject.collider.enabled = true;
			UpArrowRotateObject.renderer.enabled = true;
			UpArrowRotateObject.collider.enabled = true;
			RightArrowRotateObject.renderer.enabled = true;
			RightArrowRotateObject.collider.enabled = true;
			LeftArrowRotateObject.renderer.enabled = true;
			LeftArrowRotateObject.collider.enabled = true;
		}
		
		if(MovePart == false)
		{
			DownArrowObject.renderer.enabled = false;
			DownArrowObject.collider.enabled = false;
			UpArrowObject.renderer.enabled = false;
			UpArrowObject.collider.enabled = false;
			RightArrowObject.renderer.enabled = false;
			RightArrowObject.collider.enabled = false;
			LeftArrowObject.renderer.enabled = false;
			LeftArrowObject.collider.enabled = false;
		}
		
		if(RotatePart == false)
		{
			DownArrowRotateObject.renderer.enabled = false;
			DownArrowRotateObject.collider.enabled = false;
			UpArrowRotateObject.renderer.enabled = false;
			UpArrowRotateObject.collider.enabled = false;
			RightArrowRotateObject.renderer.enabled = false;
			RightArrowRotateObject.collider.enabled = false;
			LeftArrowRotateObject.renderer.enabled = false;
			LeftArrowRotateObject.collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Hides every control, including fire and cover, regardless of MovePart and RotatePart.
	/// </summary>
	public virtual void DisableGUI()
	{
		DownArrowObject.renderer.enabled = false;
		DownArrowObject.collider.enabled = false;
		UpArrowObject.renderer.enabled = false;
		UpArrowObject.collider.enabled = false;
		RightArrowObject.renderer.enabled = false;
		RightArrowObject.collider.enabled = false;
		LeftArrowObject.renderer.enabled = false;
		LeftArrowObject.collider.enabled = false;
		
		DownArrowRotateObject.renderer.enabled = false;
		DownArrowRotateObject.collider.enabled = false;
		UpArrowRotateObject.renderer.enabled = false;
		UpArrowRotateObject.collider.enabled = false;
		RightArrowRotateObject.renderer.enabled = false;
		RightArrowRotateObject.collider.enabled = false;
		LeftArrowRotateObject.renderer.enabled = false;
		LeftArrowRotateObject.collider.enabled = false;
		
		FireButtonObject.renderer.enabled = false;
		FireButtonObject.collider.enabled = false;
		
		CoverButtonObject.renderer.enabled = false;
		CoverButtonObject.collider.enabled = false;
	}
	
	public virtual void Main ()
	{
		// Lookups use the exact object name; a name that is not found leaves the field null, and
		// Update and the show/hide methods then dereference it.
		DownArrowObject = GameObject.Find("DownArrow");
		UpArrowObject = GameObject.Find("UpArrow");
		RightArrowObject = GameObject.Find("RightArrow");
		LeftArrowObject = GameObject.Find("LeftArrow");
		DownArrowRotateObject = GameObject.Find("DownArrowRotate");
		UpArrowRotateObject = GameObject.Find("UpArrowRotate");
		RightArrowRotateObject = GameObject.Find("RightArrowRotate");
		LeftArrowRotateObject = GameObject.Find("LeftArrowRotate");
		CoverButtonObject = GameObject.Find("CoverButton");
		FireButtonObject = GameObject.Find("FireButton");
		HandsLeft = GameObject.Find("HandsLeft");
		HandsRight001 = GameObject.Find("HandsRight001");
	}
}
