/*
 * Wraps the EasyFontTextMesh on the same GameObject, found in Awake. It adds colour settings,
 * localization keys and optional number formatting to that mesh. On Start it can reapply the
 * serialized colour and key, each behind its own flag.
 */
using UnityEngine;
public class UIEasyFontLabel : MonoBehaviour
{
	#region MonoBehaviour
	[SerializeField] private ColorType colorType;
	[SerializeField] private string localizationKey;
	[SerializeField] private bool isNumericLabel;
	#endregion
	
	private EasyFontTextMesh textMesh;

	[SerializeField] private bool updateColorAtStart = true;
	[SerializeField] private bool updateKeyAtStart = true;

	public string Text
	{
		get { return textMesh.Text; }
		set
		{ 
			if (isNumericLabel)
			{
				// Numeric labels parse the value as an int and format it; a value that is not an
				// integer only logs a warning and is shown as given.
				try { value = UITools.GetReadableNumber(int.Parse(value)); }
				catch { Debug.LogWarning("Error while try parse to int the value: " + value, this); }
			}
			textMesh.Text = value;
		}
	}

	public string LocalizationKey
	{
		get { return localizationKey; }
		set
		{
			if (value != null)
			{
				var localization = UITools.GetLocalizedCopy(value);
				// An empty translation keeps the current text but still stores the key; a null key
				// is ignored entirely.
				if (localization != string.Empty)
				{
					Text = localization;
				}
				localizationKey = value;
			}
		}
	}

	void Awake()
	{
		textMesh = GetComponent<EasyFontTextMesh>();
	}

	void Start()
	{
		if (updateColorAtStart)
		{
			SetColor(colorType);
		}

		if (updateKeyAtStart)
		{
			LocalizationKey = localizationKey;
		}
	}

	public void SetColor(ColorType type)
	{
		colorType = type;
		Color newColor = ColorSettings.Instance.GetColor<UILabel>(type);

		textMesh.SetColor(newColor);
	}

}
