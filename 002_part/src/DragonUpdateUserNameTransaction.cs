/// <summary>
/// User-name update transaction that passes the name to its base; type code 1.
/// </summary>
public class DragonUpdateUserNameTransaction : UpdateUserNameTransaction
{
    public DragonUpdateUserNameTransaction(string username)
        : base(username)
    {
    }

    public override int Type
    {
        get
        {
            return 1;
        }
    }
}
