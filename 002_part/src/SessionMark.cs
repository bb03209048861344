using System;

/// <summary>
/// When a session of this device started: the session's number and its Unix time.
/// </summary>
[Serializable]
public class SessionMark
{
	public int mark;
	public int date;

	public SessionMark(int mark, int date)
	{
		this.mark = mark;
		this.date = date;
	}
}
