using System;

/// <summary>
/// A range of whole numbers, both ends included.
/// </summary>
[Serializable]
public struct IntRange
{
	public int min;
	public int max;

	public IntRange(int min, int max)
	{
		this.min = min;
		this.max = max;
	}

	public bool IsInRange(int value)
	{
		return value >= min && value <= max;
	}

	public int Clamp(int value)
	{
		return Math.Min(Math.Max(value, min), max);
	}
}
