/*
 * Puts a message id into a transaction hashtable under the short key "id" and shows it in debug
 * text.
 */
using System.Collections;

/// <summary>
/// Hard Currency Message component.
/// </summary>
public class HardCurrencyMessageComponent : TransactionComponent
{
	private const string MESSAGE_ID_KEY = "id";
	
	private string messageId;
	
	public HardCurrencyMessageComponent(string messageId)
	{
		this.messageId = messageId;
	}
	
	public void PopulateHashtable(Hashtable hashtable)
	{
		// Add throws if "id" is already in the table.
		hashtable.Add(MESSAGE_ID_KEY, messageId);
	}

	public string GetDebugText()
	{
		return "MessageId=" + messageId;
	}
}
