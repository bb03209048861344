/// <summary>
/// What the player chose for a new guild.
/// </summary>
public interface IGuildOracleDataForCreation
{
    string Name { get; }

    string Description { get; }

    int HonorRequired { get; }

    GuildType SelectedPrivacityOption { get; }
}
