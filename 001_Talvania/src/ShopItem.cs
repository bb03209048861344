using System;
using UnityEngine;

/// <summary>
/// An item of a shop section's list: what it offers, its price and its picture, shown with a
/// loading indicator until the picture arrives. Pressing an enabled item raises Pressed.
/// </summary>
public class ShopItem : MonoBehaviour
{
	[SerializeField]
	private UIButtonBase button;
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel priceLabel;
	[SerializeField]
	private MeshRenderer preview;
	[SerializeField]
	private UIPreloader preloader;

	public event Action<ShopItem> Pressed;

	public IHideable Preloader
	{
		get { return preloader; }
	}

	public bool IsEnabled
	{
		get { return button.IsEnabled; }
		set { button.IsEnabled = value; }
	}

	protected virtual void Awake()
	{
		button.Pressed += OnButtonPressed;
	}

	protected virtual void OnDestroy()
	{
		button.Pressed -= OnButtonPressed;
	}

	public void SetUp(string name, string price)
	{
		nameLabel.Text = name;
		priceLabel.Text = price;
		preloader.IsVisible = true;
	}

	public void OnPreviewLoaded(Texture2D texture, object param)
	{
		preview.material.mainTexture = texture;
		preloader.IsVisible = false;
	}

	protected virtual void OnButtonPressed(IPressable pressed)
	{
		if (Pressed != null)
		{
			Pressed(this);
		}
	}
}
