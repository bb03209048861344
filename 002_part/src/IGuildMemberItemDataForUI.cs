/// <summary>
/// One member of a guild as a row of the guild's member list.
/// </summary>
public interface IGuildMemberItemDataForUI
{
    string MemberID { get; }

    string Name { get; }

    int XP { get; }

    int Honor { get; }

    GuildMemberType MemberType { get; }

    int GizmosReceived { get; }

    int GizmosDonated { get; }

    int Position { get; set; }
}
