using UnityEngine;
using Talvania.Utils;

/// <summary>
/// The progress of the start-up screens: how many steps are expected (Total), how many are done
/// (Current), and whether a request is on its way to the server.
/// </summary>
public class ProgressLoaderGame : MonoBehaviour
{
	private int total;
	private int current;
	private LoadingState state = LoadingState.Waiting;

	public int Total
	{
		get { return total; }
		set
		{
			total = value;
			LogProgress();
		}
	}

	public int Current
	{
		get { return current; }
		set
		{
			current = value;
			LogProgress();
		}
	}

	public LoadingState State
	{
		get { return state; }
		set
		{
			state = value;
			LogProgress();
		}
	}

	private void LogProgress()
	{
		Logger.Log("Loading progress " + current + "/" + total + " (" + state + ")", DebugLogType.Startup);
	}
}
