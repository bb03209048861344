/*
 * Shows a dragon's replay HUD element with a skill icon that stays visible for a set time.
 * SetUpDragonSkill must run before SetUp, Refresh or Show, because they use the icon without a
 * null check. Show starts a countdown that Update lowers each frame. While the icon is visible,
 * AdjustContainerPosition is called with HudOffsetY.
 */
using System;
using UnityEngine;


public class HudSceneDragon : HudSceneElement
{
	private Vector3 iconOffset = new Vector3(0f, 20f, 0f);
	
	private UIDragonSkillIcon icon;
	
	private float duration;
	
	public void SetUpDragonSkill(UIDragonSkillIcon iconPrefab)
	{
		this.icon = (UIDragonSkillIcon)UnityEngine.Object.Instantiate(iconPrefab);
		this.icon.transform.parent = this.container.transform;
		this.icon.IsVisible = false;
	}
	
	public override void SetUp(SceneElementForReplay element)
	{
		base.SetUp(element);
		this.Refresh();
	}
	
	public void Show(float duration, DragonSubtype subtype)
	{
		this.duration = duration;
		this.icon.SetUp(subtype);
	}
	
	protected override void Update()
	{
		base.Update();
		
		if (this.duration > 0f)
		{
			this.duration -= Time.deltaTime;
		}
		
		this.CheckIconSkill();
	}
	
	private void CheckIconSkill()
	{
		if (this.icon != null)
		{
			// IsVisible is written only when it changes; a duration of zero or less hides the
			// icon.
			if (this.icon.IsVisible != this.duration > 0f)
			{
				this.icon.IsVisible = (this.duration > 0f);
			}
			
			if (this.icon.IsVisible)
			{
				this.AdjustContainerPosition(this.HudOffsetY);
			}
		}
	}
	
	public override void Refresh()
	{
		base.Refresh();
		
		// The icon is parented to the container, so this places it 20 units above the container's
		// origin.
		this.icon.transform.localPosition = Vector3.zero + this.iconOffset;
	}
}
