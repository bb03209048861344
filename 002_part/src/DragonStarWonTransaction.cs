/// <summary>
/// Star-won transaction with only the base's components; type code 23.
/// </summary>
public class DragonStarWonTransaction : StarWonTransaction
{
    public DragonStarWonTransaction() : base()
    {
    }

    public override int Type
    {
        get
        {
            return 23;
        }
    }
}
