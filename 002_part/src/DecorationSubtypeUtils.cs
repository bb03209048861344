/*
 * Holds a public, mutable size table for decoration subtypes; all 14 listed entries have size 1.
 */
using System.Collections.Generic;

public static class DecorationSubtypeUtils
{
    /// <summary>
    /// A subtype missing here throws KeyNotFoundException on the indexer.
    /// DecorationSubtype.GnomeChalet belongs to the decoration enum and is separate from the
    /// BuildingSubtype member of the same name, which has size 2.
    /// </summary>
    public static Dictionary<DecorationSubtype, int> decorationSizes = new Dictionary<DecorationSubtype, int>
    {
        {
            DecorationSubtype.TreeBirch,
            1
        },
        {
            DecorationSubtype.Bush,
            1
        },
        {
            DecorationSubtype.MiniMushroom,
            1
        },
        {
            DecorationSubtype.Stump,
            1
        },
        {
            DecorationSubtype.Grass,
            1
        },
        {
            DecorationSubtype.Bush2,
            1
        },
        {
            DecorationSubtype.Stone,
            1
        },
        {
            DecorationSubtype.MiniMushroom2,
            1
        },
        {
            DecorationSubtype.Flowers,
            1
        },
        {
            DecorationSubtype.Stone02,
            1
        },
        {
            DecorationSubtype.GnomeChalet,
            1
        },
        {
            DecorationSubtype.Sign,
            1
        },
        {
            DecorationSubtype.TreePine,
            1
        },
        {
            DecorationSubtype.Flowers2,
            1
        }
    };
}
