/*
 * Drives a third-person character. Each Update finds the layer-20 frame on the camera-to-player
 * line that lies farthest from the camera, shows or hides the player's layer-20 children and nine
 * cylinder pieces to match, then passes currentVelocity to Character_Animation. Two motion
 * routines share moveInput, currentVelocity and jumpVelocity. Both turn the character to the
 * camera's heading plus the input angle, reduce input to a forward speed, and add a jump that
 * decays in the air. One moves through a CharacterController, the other by raycasts and
 * Transform.Translate.
 */
using UnityEngine;

public class TP_Motor_James_Standing : MonoBehaviour
{
	public static TP_Motor_James_Standing Instance;
	public Character_Animation characterAnimator;
	public string objectName;
	Vector3 moveInput, currentVelocity;
	float jumpVelocity;
	/// <summary>
	/// Bits 0 to 19 are set, so raycasts using this mask hit layers 0 through 19 and skip layer 20
	/// and above.
	/// </summary>
	int layerMask = (1 << 20) - 1;
	
	void Awake ()
	{
		// Static handle for other scripts; if several instances wake, the last one replaces it.
		Instance = this;
		objectName = name;
		
		// Colliders on layer 20 no longer collide with the default layer.
		Physics.IgnoreLayerCollision (0, 20);
		if (characterAnimator == null)
		{
			characterAnimator = GetComponent <Character_Animation> ();
		}
	}
	
	void Update ()
	{
		ProcessVisiblePlane ();
		
		ProcessPlayerAnimation ();
	}
	
	void ProcessPlayerAnimation ()
	{
		characterAnimator.UpdateAnimation (currentVelocity);
	
	}
	
	void ProcessPlayerMotionCharacterController ()
	{
		//get raw input
		moveInput = new Vector3 (GetInputX (), 0, GetInputY ());
		
		//align player's forward with the same view as the forward of the camera
		SnapAlignCharacterWithCamera ();
		
		// Direction already lives in the rotation set by SnapAlignCharacterWithCamera, so input
		// shrinks to a forward-only speed: x=0.5, z=-0.8 gives z=0.4, and no input gives zero.
		if (moveInput.x != 0 && moveInput.z != 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs (moveInput.x * moveInput.z));
		}
		else if (moveInput.x == 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs ( moveInput.z));
		}
		else if (moveInput.z == 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs (moveInput.x));
		}
			
		currentVelocity = transform.TransformDirection (moveInput);
		
		//jumping
		CharacterController controller = GetComponent <CharacterController> ();
		if (controller.isGrounded)
		{
			if (GetInputJump ())
			{
				jumpVelocity = 0.3f;
				currentVelocity += new Vector3 (0, jumpVelocity*5, 0);
			}
			else
			{
				// While grounded, a small downward component keeps the next Move pressing into the
				// ground.
				currentVelocity = new Vector3 (currentVelocity.x, -0.01f, currentVelocity.z);
			}
		}
		else
		{
			// In the air, jumpVelocity (0.3 on takeoff) adds five times itself upward and drops by
			// 0.2 per second until it is no longer above -0.25.
			currentVelocity +=  new Vector3 (0, jumpVelocity * 5, 0);
			if (jumpVelocity > -0.25f)
			{
				jumpVelocity -= 0.2f * Time.deltaTime; 
        		if (jumpVelocity == 0)
				{
					jumpVelocity -= 0.2f * Time.deltaTime;
				}
			}
		}
		
		// Turns the velocity into a per-frame displacement for Move.
		currentVelocity = currentVelocity * Time.deltaTime * 5;
		
		//carry player when standing on a platform
		Vector3 platformMovement = Vector3.zero;
		if (controller.isGrounded)
		{
			RaycastHit[] hits = Physics.RaycastAll(transform.position, -transform.up, transform.localScale.y + 1, layerMask);
			if (hits.Length != 0)
			{
				for (int i = 0; i < hits.Length; i++)
				{
					if (hits[i].transform.gameObject.GetComponent <PlatformMovement> () != null)
					{
						platformMovement = hits[i].transform.gameObject.GetComponent <PlatformMovement> ().difference;
						// Each hit with a PlatformMovement subtracts its difference, with the
						// vertical part times five; platformMovement keeps the last one.
						currentVelocity = new Vector3 (currentVelocity.x - platformMovement.x, currentVelocity.y - (platformMovement.y * 5), currentVelocity.z - platformMovement.z);
					}
					if (hits[i].transform.gameObject.rigidbody != null)
					{
						// Rigidbodies under the player are pushed down at the contact point.
						hits[i].transform.gameObject.rigidbody.AddForceAtPosition (-Vector3.up * 5, hits[i].point);
					}
				}
			}
		}
		
		//do the actual movement
		controller.Move (currentVelocity);
		
		if (controller.isGrounded)
		{
			currentVelocity = new Vector3 (currentVelocity.x, 0, currentVelocity.z);
		}
		
		// When the step is nothing but the platform's carry, velocity is cleared, so the animator
		// receives zero.
		if (platformMovement != Vector3.zero && platformMovement == -currentVelocity)
		{
			currentVelocity = Vector3.zero;
		}
	}
	
	void ProcessPlayerMotion ()
	{
		//get raw input
		moveInput = new Vector3 (GetInputX (), 0, GetInputY ());
		
		//align player's forward with the same view as the forward of the camera
		SnapAlignCharacterWithCamera ();
		
		if (moveInput.x != 0 && moveInput.z != 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs (moveInput.x * moveInput.z));
		}
		else if (moveInput.x == 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs (moveInput.z));
		}
		else if (moveInput.z == 0)
		{
			moveInput = new Vector3 (0, 0, Mathf.Abs (moveInput.x));
		}
			
		currentVelocity = transform.TransformDirection (moveInput);
		
		//jumping
		if (GetInputJump () && jumpVelocity == 0)
		{
			jumpVelocity = 0.3f;
			currentVelocity += new Vector3 (0, jumpVelocity * 5, 0);
		}
		
		//collision checking
		RaycastHit[] hits = Physics.RaycastAll (transform.position - new Vector3 (0, transform.localScale.y * 0.8f, 0) + transform.forward * 0.5f, currentVelocity, 1, layerMask);
		if (hits.Length != 0)
		{
			currentVelocity = new Vector3 (0, 0, 0);
		}
		hits = Physics.RaycastAll (transform.position + new Vector3 (0, transform.localScale.y * 0.75f, 0), currentVelocity, 1, layerMask);
		if (hits.Length != 0)
		{
			currentVelocity = new Vector3 (0, 0, 0);
		}
		
		// No ground within localScale.y+0.3 means falling, and jumpVelocity decays by 0.01 per
		// second toward -0.25; ground resets it to zero.
		hits = Physics.RaycastAll (transform.position, -transform.up, transform.localScale.y + 0.3f, layerMask);
		if (hits.Length == 0)
		{
			currentVelocity += new Vector3 (0, jumpVelocity * 5, 0);
			if (jumpVelocity > -0.25f)
			{
				jumpVelocity -= 0.01f * Time.deltaTime; 
        		// Steps past exactly zero so a falling player does not pass the jump check.
        		if (jumpVelocity == 0)
				{
					jumpVelocity -= 0.01f * Time.deltaTime;
				}
			}
		}
		else
		{
			jumpVelocity = 0;
		}
		
		// World-space per-frame offset; this path moves the transform directly, with no
		// CharacterController.
		currentVelocity = currentVelocity * Time.deltaTime * 10;
		transform.Translate (currentVelocity, Space.World);
	}
	
	void ProcessVisiblePlane ()
	{
		GameObject frameHit = null;
		Vector3 framePosition = Vector3.zero;
		// Cast from the camera toward the player over exactly their distance, with no layer mask,
		// so layer-20 frames are found.
		RaycastHit[] hits = Physics.RaycastAll (Camera.mainCamera.transform.position, -Camera.mainCamera.transform.position + transform.position, Vector3.Distance (Camera.mainCamera.transform.position, transform.position));
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider.gameObject.layer == 20)
			{
				if (frameHit == null)
				{
					frameHit = hits[i].collider.gameObject;
					framePosition = hits[i].point;
				}
				else
				{
					// Keeps the hit farthest from the camera, the frame closest to the player.
					if (Vector3.Distance (framePosition, Camera.mainCamera.transform.position) < Vector3.Distance (hits[i].point, Camera.mainCamera.transform.position))
					{
						frameHit = hits[i].collider.gameObject;
						framePosition = hits[i].point;
					}
				}
			}
		}
		
		// Frame_400 counts as the no-frame case.
		if (frameHit != null && frameHit.name != "Frame_400")
		{
			foreach (Transform child in transform)
			{
				if (child.gameObject.layer == 20)
				{
					Renderer[] renderers = child.GetComponentsInChildren <Renderer> ();
					foreach (Renderer renderer in renderers)
					{
						renderer.enabled = false;
					}
				}
			}
			
			Transform cylinder = transform.Find ("Cylinder");
			// Requires Cylinder1 to Cylinder9 under Cylinder and frame children named <frame>_1 to
			// _9, else Find returns null and this throws. Each cylinder takes its child's
			// material, sits halfway between it and the player, and faces the camera.
			for (int i = 1; i <= 9; i++)
			{
				cylinder.Find ("Cylinder" + i).renderer.enabled = true;
				cylinder.Find ("Cylinder" + i).renderer.sharedMaterial = frameHit.transform.Find (frameHit.name + "_" + i).renderer.sharedMaterial;
				cylinder.Find ("Cylinder" + i).transform.position = (frameHit.transform.Find (frameHit.name + "_" + i).transform.position + transform.position) * 0.5f;
				cylinder.Find ("Cylinder" + i).LookAt (Camera.mainCamera.transform.position);
			}
		}
		else
		{
			foreach (Transform child in transform)
			{
				if (child.gameObject.layer == 20 && child.gameObject.name != "Frame_400")
				{
					Renderer[] renderers = child.GetComponentsInChildren <Renderer> ();
					foreach (Renderer renderer in renderers)
					{
						renderer.enabled = false;
					}
				}
				else if (child.gameObject.layer == 20 && child.gameObject.name == "Frame_400")
				{
					Renderer[] renderers = child.GetComponentsInChildren <Renderer> ();
					foreach (Renderer renderer in renderers)
					{
						// Frame_400's own renderer is left as it is; only its descendants are
						// turned on.
						if (renderer != child.gameObject.renderer)
						{
							renderer.enabled = true;
						}
					}
				}
			}
			
			Transform cylinder = transform.Find ("Cylinder");
			for (int i = 1; i <= 9; i++)
			{
				cylinder.Find ("Cylinder" + i).renderer.enabled = false;
			}
		}
	}
	
	float GetInputX ()
	{
		return Input.GetAxis ("Horizontal");
	}
	float GetInputY ()
	{
		return Input.GetAxis ("Vertical");
	}
	bool GetInputJump ()
	{
		return Input.GetButton ("Jump");
	}
	void SnapAlignCharacterWithCamera ()
	{
		if (moveInput.z != 0 || moveInput.x != 0)
		{
			// Yaw comes from the camera, then the input angle is added: x=1,z=0 adds 90, x=1,z=1
			// adds 45, and z=-1 adds 180.
			transform.rotation = Quaternion.Euler (transform.eulerAngles.x, Camera.mainCamera.transform.eulerAngles.y, transform.eulerAngles.z);
			float angleRot = 0;
			if (moveInput.z < 0)
			{
				angleRot = 180 ;//but flip around if we're going backwards
			}
	        if (moveInput.z == 0)
			{
	           angleRot += moveInput.x / Mathf.Abs(moveInput.x) * 90;
			}
			else
			{
				// Radians to degrees; for x=1, z=-1 atan gives -45, and the 180 flip makes it 135,
				// back-right.
				angleRot += Mathf.Atan(moveInput.x / moveInput.z) * 57.29578f;
			}
			transform.rotation = Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y + angleRot, transform.eulerAngles.z);
		}
	}
}
