/// <summary>
/// A guild chat message's kind. The chat server sends the member's name under "type".
/// </summary>
public enum UserGuildMessageType
{
	Text,
	AskForGizmo,
	SentGizmo
}
