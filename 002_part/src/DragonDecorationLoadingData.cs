/*
 * Serializable subclass of DecorationLoadingData with no members of its own.
 */
using UnityEngine;
using System;

[Serializable]
public class DragonDecorationLoadingData : DecorationLoadingData {
}
