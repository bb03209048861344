/*
 * Per-level UI data: an inspector-set level number and resource list, plus settable completion and
 * lock flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class SinglePlayerLevelInformationForUI : MonoBehaviour
{
	[SerializeField] int levelNumber;
	
	public List<ResourceAmount> resources;	
	
	public int LevelNumber { get { return levelNumber; } }	
	public bool IsCompleted { get; set; }	
    public bool IsLocked { get; set; }	
}
