namespace Talvania
{
    /// <summary>
    /// One milestone of an achievement, as the gaming network knows it by its Identifier.
    /// </summary>
    public interface IAchievement
    {
        string Identifier { get; }

        int Progress { get; set; }

        int Goal { get; }
    }
}
