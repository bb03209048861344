/// <summary>
/// Abstract replay event that carries a Unity-serialized end time, defaulting to zero, and adds it
/// to the base event's string and hashtable forms.
/// </summary>
public abstract class ReplayEvenForAbilityWithDuration : ReplayEventBase
{
    [UnityEngine.SerializeField]
    [DataSource(DataSourceType.Backend, defaultValue = 0f)]
    protected float endTime = 0f;

    public float EndTime
    {
        get
        {
            return endTime;
        }
        set
        {
            endTime = value;
        }
    }
    public override string ToString()
    {
        return base.ToString() + ", EndTime=" + EndTime + "]";
    }
    public override System.Collections.Hashtable ToHashTable()
    {
        System.Collections.Hashtable hashTable = base.ToHashTable();
        // Hashtable.Add throws if the base table already holds an "endTime" key.
        hashTable.Add("endTime", endTime);
        return hashTable;
    }
}
