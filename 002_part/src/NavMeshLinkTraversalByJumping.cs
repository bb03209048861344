/*
 * Crosses a nav link in a ballistic arc. Activate picks a launch speed that peaks at jumpHeight,
 * then sets horizontal speed to the start-to-end distance divided by the flight time.
 */
using System;
using UnityEngine;

[Serializable]
public class NavMeshLinkTraversalByJumping : NavMeshLinkTraversal {
	
	[SerializeField] float jumpHeight = 1.5f;
	[SerializeField] float gravity = -30f;
	
	float horizontalSpeed;
	float verticalVelocity;

	public override void Activate (Vector3 startPoint, Vector3 endPoint) {
		base.Activate (startPoint, endPoint);

		// With the defaults, launch speed is sqrt(2·30·1.5) ≈ 9.49 and flight time is 2·9.49/30 ≈
		// 0.63 s, so 6 units needs about 9.5 units per second.
		verticalVelocity = Mathf.Sqrt(2*-gravity * jumpHeight);
		float timeToFly = (verticalVelocity / -gravity) * 2;
		float distanceToTravel = Vector3.Distance(startPoint, endPoint);

		horizontalSpeed = distanceToTravel / timeToFly;
	}

	public override void Update() {
		UpdateHorizontalPosition(horizontalSpeed);

		// Once the horizontal step has snapped Position to EndPoint, no further vertical movement
		// is added.
		if (!HasCompletedTraversal) {
			UpdateVerticalPosition();
		}
	}

	private void UpdateVerticalPosition () {
		// Displacement uses the frame's starting velocity, before gravity updates it.
		float verticalMovement = 0.5f * gravity * Time.deltaTime * Time.deltaTime + verticalVelocity * Time.deltaTime;
		verticalVelocity += gravity * Time.deltaTime;

		Position += new Vector3(0, verticalMovement, 0);
	}
}
