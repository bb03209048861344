/*
 * Base component exposing two inspector-set town values read-only: villager count, default 10, and
 * whether transactions are reported.
 */
using UnityEngine;

public abstract class TownSettings : MonoBehaviour
{
    [SerializeField]
    private int numberOfVillagers = 10;
    [SerializeField]
    private bool reportTransaction = true;

    public int NumberOfVillagers
    {
        get
        {
            return numberOfVillagers;
        }
    }

    public bool ReportTransaction
    {
        get
        {
            return reportTransaction;
        }
    }
}
