// Stand-in for EZ GUI (UI kit): a panel transition (bring in or dismiss), named so that completion delegates can tell which one ended.

public class EZTransition
{
    public EZTransition(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
