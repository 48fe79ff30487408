/*
 * Holds the same input, camera alignment, visible-plane and animation logic as a player motor, but
 * its Update runs only the visible-plane step followed by animation. It has two motion methods:
 * one moves through a CharacterController and one translates the transform directly. The
 * CharacterController path handles moving platforms by subtracting the platform's difference from
 * the displacement rather than by reparenting. Its input getters read the axes directly, with no
 * gating by another object.
 */
using UnityEngine;

public class TP_Motor_Cat : MonoBehaviour {

		/// <summary>
		/// Awake overwrites this, so the last TP_Motor_Cat to wake is the one referenced.
		/// </summary>
		public static TP_Motor_Cat Instance;

		public Character_Animation characterAnimator;
		public string objectName;

		private Vector3 moveInput;
		private Vector3 currentVelocity;
		private float jumpVelocity = 0f;
		private int layerMask = 1048575;


		// Use this for initialization
		void Awake () {
			Instance = this;
			objectName = this.name;
			// Only collisions between layer 0 and layer 20 are turned off here.
			Physics.IgnoreLayerCollision(0, 20);

			if (characterAnimator == null) {
				characterAnimator = GetComponent<Character_Animation>();
			}

		}


		void Update () {
			// currentVelocity starts at zero and is written only by the two motion methods, and it
			// is what the animator receives.
			ProcessVisiblePlane();
			ProcessPlayerAnimation();

		}

		private void ProcessPlayerAnimation() {
			characterAnimator.UpdateAnimation(currentVelocity);
		}

		/// <summary>
		/// Grounded frames either jump, setting jumpVelocity to 0.3 and adding 1.5 upward, or press
		/// down slightly; airborne frames add jumpVelocity × 5 while it decays by 0.2 per second
		/// past -0.25.
		/// </summary>
		private void ProcessPlayerMotionCharacterController() {

			moveInput = new Vector3(GetInputX(), 0, GetInputY());

			SnapAlignCharacterWithCamera ();

			// Collapses both axes into one forward speed; held diagonals multiply, e.g. 1 and 1
			// give 1, and 0.5 and 1 give 0.5.
			if (moveInput.x != 0 && moveInput.z != 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.x * moveInput.z));
			}
			else if (moveInput.x == 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.z));
			}
			else if (moveInput.z == 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.x));
			}

			currentVelocity = transform.TransformDirection(moveInput);

			CharacterController myController = GetComponent<CharacterController>();

			if (myController.isGrounded) {

				if (GetInputJump()) { //jump occured
					jumpVelocity = 0.3f;
					currentVelocity += new Vector3(0, jumpVelocity*5, 0);
				}
				else {
					// Keeps the controller in contact so that isGrounded holds on the next Move.
					currentVelocity = new Vector3(currentVelocity.x, -0.01f, currentVelocity.z);
				}

			}
			else {

				currentVelocity += new Vector3(0, jumpVelocity*5, 0);

				if (jumpVelocity > -0.25f) {
					jumpVelocity -= 0.2f*Time.deltaTime;
					if (jumpVelocity == 0) {
						jumpVelocity -= 0.2f*Time.deltaTime;
					}
				}
			}

			// One scaling step covers both branches; at deltaTime 0.02, a speed of 1 becomes 0.1
			// per frame.
			currentVelocity = currentVelocity*Time.deltaTime*5;

			Vector3 difference = Vector3.zero;
			if (myController.isGrounded) {

				// For each PlatformMovement hit below, its difference is subtracted from the
				// displacement, with the vertical part weighted by 5; e.g. a difference of (0.1,
				// 0.02, 0) turns (0, -0.001, 0.1) into (-0.1, -0.101, 0.1).
				RaycastHit[] raycastHits = Physics.RaycastAll (transform.position, -transform.up, transform.localScale.y + 1, layerMask);
				if (raycastHits.Length != 0) {

					for (int i = 0; i < raycastHits.Length; i++) {
						if (raycastHits[i].transform.gameObject.GetComponent<PlatformMovement>() != null) {
							difference = raycastHits[i].transform.gameObject.GetComponent<PlatformMovement>().difference;

							currentVelocity = new Vector3(currentVelocity.x - difference.x, currentVelocity.y - difference.y*5 , currentVelocity.z - difference.z);
						}

						if (raycastHits[i].transform.gameObject.rigidbody != null) {
						// Pushes any rigidbody underfoot down with force 5 at the contact point.
						raycastHits[i].transform.gameObject.rigidbody.AddForceAtPosition(-Vector3.up*5, raycastHits[i].point);
						}
					}
				}
			}

			myController.Move(currentVelocity);

			if (myController.isGrounded) {
				// Removes the vertical part after landing so the animator sees only horizontal
				// motion.
				currentVelocity = new Vector3(currentVelocity.x, 0, currentVelocity.z);
			}

			// When the displacement moved exactly cancels the platform's difference, the stored
			// velocity is cleared.
			if (difference != Vector3.zero && difference == -currentVelocity) {
				currentVelocity = Vector3.zero;
			}

		}

		/// <summary>
		/// Translate-based motion; rays near the feet and head cancel movement if anything lies
		/// within 1 unit along the velocity.
		/// </summary>
		private void ProcessPlayerMotion() {

			moveInput = new Vector3(GetInputX(), 0, GetInputY());

			SnapAlignCharacterWithCamera ();

			if (moveInput.x != 0 && moveInput.z != 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.x * moveInput.z));
			}
			else if (moveInput.x == 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.z));
			}
			else if (moveInput.z == 0) {
					moveInput = new Vector3(0, 0, Mathf.Abs(moveInput.x));
			}

			currentVelocity = transform.TransformDirection(moveInput);
		
			// A jump is allowed only while jumpVelocity is exactly 0, which a ground hit below
			// restores.
			if (GetInputJump() && jumpVelocity == 0) { //jump occured
				jumpVelocity = 0.3f;
				currentVelocity += new Vector3(0, jumpVelocity*5, 0);
			}

			RaycastHit[] raycastHits = Physics.RaycastAll (transform.position + new Vector3(0, -transform.localScale.y*0.8f, 0) + transform.forward * 0.5f, currentVelocity, 1.0f, layerMask);

			if (raycastHits.Length != 0) {
				currentVelocity = new Vector3(0, 0, 0);
			}
			raycastHits = Physics.RaycastAll (transform.position + new Vector3(0, transform.localScale.y * 0.75f, 0), currentVelocity, 1.0f, layerMask);

			if (raycastHits.Length != 0) {
				currentVelocity = new Vector3(0, 0, 0);
			}

			// The ground probe reaches localScale.y + 0.3; in the air the jump term decays by 0.01
			// per second.
			raycastHits = Physics.RaycastAll (transform.position, -transform.up, transform.localScale.y + 0.3f, layerMask);

			if (raycastHits.Length == 0) {
				
				currentVelocity += new Vector3(0, jumpVelocity*5, 0);

				if (jumpVelocity > -0.25f) {
					jumpVelocity -= 0.01f*Time.deltaTime;
					if (jumpVelocity == 0) {
						jumpVelocity -= 0.01f*Time.deltaTime;
					}
				}
			}
			else {
				jumpVelocity = 0;
			}

			// A factor of 10 here, against 5 in the CharacterController path.
			currentVelocity = currentVelocity*Time.deltaTime*10;

			transform.Translate(currentVelocity, Space.World);

		}

		private void ProcessVisiblePlane() {

			//determine which plane to display stuff on (last hit plane before player)
			GameObject objHit = null;
			Vector3 controlVisibilityPoint = Vector3.zero;
			// Picks the layer 20 object between the camera and the player whose hit point lies
			// nearest the player.
			RaycastHit[] raycastHits = Physics.RaycastAll(Camera.mainCamera.transform.position, -Camera.mainCamera.transform.position + transform.position ,
				Vector3.Distance(Camera.mainCamera.transform.position, transform.position));
			foreach (RaycastHit hit in raycastHits) {
				if (hit.collider.gameObject.layer == 20) {
					if (objHit == null) {
						objHit = hit.collider.gameObject;
						controlVisibilityPoint = hit.point;
					}
					else {
						if (Vector3.Distance(controlVisibilityPoint, Camera.mainCamera.transform.position) < Vector3.Distance(hit.point, Camera.mainCamera.transform.position)) {
							objHit = hit.collider.gameObject;
							controlVisibilityPoint = hit.point;
						}
					}

				}
			}

			//check if stuff hit
			if (objHit != null && objHit.name != "Frame_400") {

				//disable rendering of children
				foreach (Transform child in transform) {
					if (child.gameObject.layer == 20) {
						Renderer[] renderers = child.GetComponentsInChildren<Renderer>();
						foreach (Renderer myRenderer in renderers) {
							myRenderer.enabled = false; 
						}
					}

				}

				Transform cylinder = transform.Find ("Cylinder");
				// Needs nine CylinderN children under Cylinder and nine name_N children on the hit
				// object; each cylinder copies its material and sits at the midpoint facing the
				// camera.
				for (int i = 1; i <= 9; i++) {
					cylinder.Find ("Cylinder"+i).renderer.enabled = true;
					cylinder.Find ("Cylinder"+i).renderer.sharedMaterial = (objHit.transform.Find(objHit.name+"_"+i).renderer.sharedMaterial);
					cylinder.Find ("Cylinder"+i).transform.position = (objHit.transform.Find(objHit.name+"_"+i).transform.position + transform.position)*0.5f;
					cylinder.Find ("Cylinder"+i).LookAt(Camera.mainCamera.transform.position);

				}

			}
			else {
				foreach (Transform child in transform) {

					// Hides the other layer 20 children and shows Frame_400's descendants, leaving
					// its own renderer unchanged.
					if (child.gameObject.layer == 20 && child.gameObject.name != "Frame_400") {
						Renderer[] renderers = child.GetComponentsInChildren<Renderer>();
						foreach (Renderer myRenderer in renderers) {
							myRenderer.enabled = false ; 
						}
					}
					else if (child.gameObject.layer == 20 && child.gameObject.name == "Frame_400") {
						Renderer[] renderers = child.GetComponentsInChildren<Renderer>();
						foreach (Renderer myRenderer in renderers) {
							if (myRenderer != child.gameObject.renderer) {
								myRenderer.enabled = true ; 
							}
						}
						
					}
				}

				Transform cylinder = transform.Find ("Cylinder");
				for (int i = 1; i <= 9; i++) {
					cylinder.Find ("Cylinder"+i).renderer.enabled = false;
				}
			}
		}

		private float GetInputX() {
			return Input.GetAxis("Horizontal");
		}

		private float GetInputY() {
			return Input.GetAxis("Vertical");
		}

		private bool GetInputJump() {
			return Input.GetButton("Jump");
		}

		private void SnapAlignCharacterWithCamera() {		
			if (moveInput.z != 0 || moveInput.x != 0) {			
				transform.rotation = Quaternion.Euler(transform.eulerAngles.x,	Camera.mainCamera.transform.eulerAngles.y,transform.eulerAngles.z);

				float additionalRotation = 0;

				if (moveInput.z < 0) {
						additionalRotation = 180;
				} 
				if (moveInput.z == 0) {
					additionalRotation += moveInput.x/Mathf.Abs(moveInput.x)*90.0f;
				}
				else {
						// Converts atan(x/z) from radians to degrees; e.g. x 1 and z 1 add 45 to
						// the camera yaw.
						additionalRotation += Mathf.Atan (moveInput.x / moveInput.z) * 57.29578f;
				}

				transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + additionalRotation ,transform.eulerAngles.z);

			}
		}

}
