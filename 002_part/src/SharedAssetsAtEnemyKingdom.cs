/*
 * Serializable bundle of enemy-kingdom assets set in the Inspector: a selected-target indicator
 * and steal-resource effects, the latter exposed only through the IStealResourceEffects interface.
 */
using System;
using UnityEngine;

[Serializable]
public class SharedAssetsAtEnemyKingdom
{
	[SerializeField]
	private UISelectedTarget selectedTargetIndicator;
	[SerializeField]
	private StealResourceEffects stealResourceEffects;
	
	public UISelectedTarget SelectedTargetIndicator
	{
		get
		{
			return selectedTargetIndicator;
		}
	}
	
	public IStealResourceEffects StealResourceEffects
    {
        get
        {
            return stealResourceEffects;
        }
    }
}
