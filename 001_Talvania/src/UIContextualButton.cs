using UnityEngine;

/// <summary>
/// A button of the contextual bar of the selected element. Pressed, it has the selected element do
/// what its type stands for.
/// </summary>
[AddComponentMenu("UI/Contextual Button")]
public class UIContextualButton : UIButtonBase
{
	private ContextualBarButtonData data;

	public virtual void Setup(ContextualBarButtonData data)
	{
		this.data = data;
	}

	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();
		OnPressed();
	}

	/// <summary>
	/// The subtype the element's name is read from: for a building under construction, the
	/// building it becomes; -1 without an element.
	/// </summary>
	protected int GetElementSubType(PlaceablePlacedElement element)
	{
		if (element == null)
		{
			return -1;
		}
		BasicUnderConstructionBuildingInfo underConstruction = element.BasicInfo as BasicUnderConstructionBuildingInfo;
		return underConstruction != null ? underConstruction.BuildingSubType : element.Subtype;
	}

	public virtual void OnPressed()
	{
		PlaceablePlacedElement element = MyTownManager.Instance.SelectedElement as PlaceablePlacedElement;
		if (element != null && data != null)
		{
			element.OnContextualButtonPressed(data.Type);
		}
	}
}
