/*
 * Third-person camera on the main camera: orbits TP_Motor.Instance, turned by the mouse's X axis and
 * tilted by its Y axis within the tilt limits, while the scroll wheel sets the distance within its
 * limits. It holds still while move is false, as the level-end and restart fades need.
 */
using UnityEngine;

public class TP_Camera : MonoBehaviour {

		public bool move = true;
		public float distance = 5;
		public float distanceMin = 2;
		public float distanceMax = 15;
		public float yMinLimit = -20;
		public float yMaxLimit = 80;

		private float x = 0;
		private float y = 0;
		private float xSpeed = 5;
		private float ySpeed = 5;
		private float scrollSpeed = 5;

		// Use this for initialization
		void Start () {
			x = transform.eulerAngles.y;
			y = transform.eulerAngles.x;
		}

		void LateUpdate () {

			if (!move) {
				return;
			}

			x += Input.GetAxis("Mouse X") * xSpeed;
			y = Helper.ClampAngle(y - Input.GetAxis("Mouse Y") * ySpeed, yMinLimit, yMaxLimit);
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * scrollSpeed, distanceMin, distanceMax);

			transform.position = Quaternion.Euler(y, x, 0) * new Vector3(0, 0, -distance) + TP_Motor.Instance.transform.position;
			transform.LookAt(TP_Motor.Instance.transform);
		}

}
