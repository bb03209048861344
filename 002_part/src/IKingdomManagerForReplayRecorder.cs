/// <summary>
/// Getter-only view of the raid state (time, stars, honor, brightsteel eligibility, eggs) for a
/// replay recorder.
/// </summary>
public interface IKingdomManagerForReplayRecorder
{
    float ElapsedTimeInSeconds { get; }
    int AwardedStars { get; }
    int HonorGained { get; }
    bool CanStealBrightsteel { get; }
    EggsInRaid Eggs { get; }
}
