// A plain stand-in for the Unity engine: Debug (messages kept for the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		// The text of every logged message, in order (warnings and errors too).
		public static readonly List<string> HostMessages = new List<string>(); // stand-in's own
		// Also write each message to Console.Error.
		public static bool HostEcho = false; // stand-in's own

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }

		static void Write(string level, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (HostMessages) HostMessages.Add(text);
			if (HostEcho) Console.Error.WriteLine(level + text);
		}
	}
}
