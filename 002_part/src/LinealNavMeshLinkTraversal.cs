/*
 * Crosses a nav link at a constant speed chosen so the trip takes the given duration: 6 units over
 * 2 s gives 3 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class LinealNavMeshLinkTraversal : NavMeshLinkTraversal {
	
	private float duration;
	private float speed;

	public LinealNavMeshLinkTraversal(float duration) {
		this.duration = duration;
	}

	public override void Activate (Vector3 startPoint, Vector3 endPoint) {
		base.Activate (startPoint, endPoint);

		float distanceToTravel = Vector3.Distance(startPoint, endPoint);
		speed = distanceToTravel / duration;
	}
	
	public override void Update() {
		UpdateHorizontalPosition(speed);
	}
}
