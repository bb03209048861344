/*
 * Picks one of three preview image names for a resource by fill fraction, which other code sets
 * through the hidden percentage and isFullFill fields.
 */
using UnityEngine;

[System.Serializable]
public class UIShopTownResourceDictionaryElement  
{
	#region MonoBehaviour

	[SerializeField] private ResourceType type;
	[SerializeField] private string previewImageLowName;
	[SerializeField] private string previewImageHalfName;
	[SerializeField] private string previewImageFullName;
	[HideInInspector] public float percentage;
	[HideInInspector] public bool isFullFill;
	#endregion

	public int Type
	{
		get { return (int)type;}
	}

	public string PreviewImage 
	{
		get
		{
			// Below 0.5 gives low, 0.5 up to 0.9 gives half, and 0.9 or more gives full; 0.75
			// gives half. isFullFill always forces full.
			if(!isFullFill)
			{
				if(percentage < 0.5f)
				{
					return previewImageLowName;
				}
				else if (percentage >= 0.5f && percentage < 0.9)
				{
					return previewImageHalfName;
				}
				else if(percentage >= 0.9f)
				{
					return previewImageFullName;
				}
			}
			else
			{
				return previewImageFullName;
			}
			
			// Reached only when percentage is NaN, which fails every comparison.
			return null;
		}
	}
}
