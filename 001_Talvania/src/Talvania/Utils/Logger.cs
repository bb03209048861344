using UnityEngine;

namespace Talvania.Utils
{
	/// <summary>
	/// Writes a message to the engine log, tagged with its channel. Errors and asserts go out as
	/// errors, warnings as warnings.
	/// </summary>
	public static class Logger
	{
		/// <summary>
		/// Tags the message with the name of the object it is about.
		/// </summary>
		public static void Log(string message, Object context, DebugLogType type)
		{
			Log((context != null ? context.name + ": " : string.Empty) + message, type);
		}

		public static void Log(string message, DebugLogType type = DebugLogType.INFO)
		{
			string text = "[" + type + "] " + message;
			switch (type)
			{
				case DebugLogType.ERROR:
				case DebugLogType.ASSERT:
					Debug.LogError(text);
					break;
				case DebugLogType.WARNING:
					Debug.LogWarning(text);
					break;
				default:
					Debug.Log(text);
					break;
			}
		}
	}
}
