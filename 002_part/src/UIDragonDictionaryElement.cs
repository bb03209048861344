/*
 * Serializable inspector entry mapping a dragon subtype to its preview texture, both exposed
 * read-only.
 */
using UnityEngine;

[System.Serializable]
public class UIDragonDictionaryElement
{
    #region MonoBehaviour

	[SerializeField] private Texture2D previewImage;
	[SerializeField] private DragonSubtype subtype;
    #endregion

	public Texture2D PreviewImage
	{
		get { return previewImage; }
	}

	public DragonSubtype Subtype
	{
		get { return subtype; }
	}
}
