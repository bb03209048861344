using System.Collections.Generic;

/// <summary>
/// Something in a replayed kingdom that follows the attacker's troops as they come and go.
/// </summary>
public interface ITroopInteractionForReplayKingdom
{
	/// <summary>
	/// The elements are those already there, without the new troop.
	/// </summary>
	void OnTroopAdded(SceneElementForReplay troop, List<SceneElementForReplay> elements);

	/// <summary>
	/// The elements are those left, without the troop.
	/// </summary>
	void OnTroopRemoved(SceneElementForReplay troop, List<SceneElementForReplay> elements);
}
