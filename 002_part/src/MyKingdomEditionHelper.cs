/*
 * Serializable subclass of TownEditionHelper with no members of its own.
 */
using System;

[Serializable]
public class MyKingdomEditionHelper : TownEditionHelper
{
}
