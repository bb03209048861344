using System.Collections;

/// <summary>
/// The id of the element a transaction acts on.
/// </summary>
public class ElementComponent : TransactionComponent
{
	private const string ELEMENT_ID_KEY = "elementId";

	private string elementId;

	public ElementComponent(string elementId)
	{
		this.elementId = elementId;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(ELEMENT_ID_KEY, elementId);
	}

	public string GetDebugText()
	{
		return "ElementId=" + elementId;
	}
}
