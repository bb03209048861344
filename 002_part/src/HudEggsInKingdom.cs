/*
 * Polls the subclass's GetEggsCount every frame and writes it to the label as "x N".
 */
using UnityEngine;

public abstract class HudEggsInKingdom : MonoBehaviour 
{
    [SerializeField] UILabel eggsValueLabel;
    private int eggsCount;

    void Update()
    {
        eggsCount = GetEggsCount();
        RefreshLabel();
    }

    void RefreshLabel()
    {
        eggsValueLabel.Text = "x " + eggsCount;
    }

    protected abstract int GetEggsCount();

    /// <summary>
    /// The decrement lasts only until the next Update reloads the count.
    /// </summary>
    protected void RemoveEgg()
    {
        --eggsCount;
        RefreshLabel();
    }
}
