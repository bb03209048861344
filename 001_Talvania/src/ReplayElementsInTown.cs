/*
 * Holds a replay's player scene elements and tells every registered troop interaction whenever an
 * element is newly added or actually removed.
 */
using System.Collections.Generic;
public class ReplayElementsInTown
{
    List<SceneElementForReplay> playerElements = new List<SceneElementForReplay>();
    List<ITroopInteractionForReplayKingdom> troopInteractions = new List<ITroopInteractionForReplayKingdom>();
    public void AddPlayerElement(SceneElementForReplay element)
    {         
        if (!playerElements.Contains(element))
        {
            // Interactions run before the element joins the list, so they see only the elements
            // already present; a duplicate triggers nothing.
            foreach (ITroopInteractionForReplayKingdom interaction in troopInteractions)
            {
                interaction.OnTroopAdded(element, playerElements);
            }

            playerElements.Add(element);
        }
    }


    public void RemovePlayerElement(SceneElementForReplay element)
    {
        // Interactions are notified only when the element was present, and then receive the list
        // without it.
        if (playerElements.Remove(element))
        {
            foreach (ITroopInteractionForReplayKingdom interaction in troopInteractions) 
            {
                interaction.OnTroopRemoved(element, playerElements);
            }
        }
    }
    public void AddTroopInteraction(ITroopInteractionForReplayKingdom interaction)
    {        
        troopInteractions.Add(interaction);
    }

       public SceneElementForReplay GetElement(string id)
    {
        // Returns the first element with a matching ID, or null if there is none.
        return playerElements.Find(e => e.ID == id);
    }
}
