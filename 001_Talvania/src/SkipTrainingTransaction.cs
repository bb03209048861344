/*
 * Unity component whose Start and Update are both empty, so it adds no behavior.
 */
using UnityEngine;

public class SkipTrainingTransaction : MonoBehaviour
{			
	// Constructors
	public SkipTrainingTransaction() {}
	
	void Start()
	{
	}
	void Update()
	{
	}
}
