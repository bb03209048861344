using System.Collections;

/// <summary>
/// A piece of a transaction's data: it writes its entries into the transaction's table.
/// </summary>
public interface TransactionComponent
{
    void PopulateHashtable(Hashtable hashtable);

    string GetDebugText();
}
