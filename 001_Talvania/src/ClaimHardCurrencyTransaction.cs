/*
 * Base for claiming hard currency; adds no components of its own beyond type and timestamp.
 */
using UnityEngine;

public abstract class ClaimHardCurrencyTransaction : Transaction
{
	protected ClaimHardCurrencyTransaction() : base()
	{}
}
