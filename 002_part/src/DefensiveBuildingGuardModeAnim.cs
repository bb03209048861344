using System;
using UnityEngine;

/// <summary>
/// The idle look-out of a defence's rotating section: it turns to a random heading within
/// maxAngle of its start, waits there, and picks the next one.
/// </summary>
[Serializable]
public class DefensiveBuildingGuardModeAnim
{
	[SerializeField] private float maxAngle = 60f;
	[SerializeField] private float degreesPerSecond = 30f;
	[SerializeField] private float pauseInSeconds = 2f;

	private float currentAngle;
	private float targetAngle;
	private float pauseLeft;

	public Quaternion CurrentRotation
	{
		get { return Quaternion.Euler(0f, currentAngle, 0f); }
	}

	public void Update()
	{
		if (pauseLeft > 0f)
		{
			pauseLeft -= Time.deltaTime;
			return;
		}

		currentAngle = Mathf.MoveTowards(currentAngle, targetAngle, degreesPerSecond * Time.deltaTime);
		if (Mathf.Approximately(currentAngle, targetAngle))
		{
			pauseLeft = pauseInSeconds;
			targetAngle = UnityEngine.Random.Range(-maxAngle, maxAngle);
		}
	}
}
