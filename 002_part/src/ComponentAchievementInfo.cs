/*
 * Abstract component base that only holds a settable, parameterless callback action.
 */
using UnityEngine;
using System;

public abstract class ComponentAchievementInfo : MonoBehaviour 
{
	public Action ClaimCallBack {
		get;
		set;
	}
}
