// Stand-in for the Unity engine: Debug, PlayerPrefs, Screen, Input and the small enums and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// Log goes to standard output, LogWarning and LogError to standard error.
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine(Text(message));
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(Text(message));
		}

		/// How the frame loop reports an exception thrown by a script, which then goes on.
		internal static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values = new Dictionary<string, string>();

		public static void SetString(string key, string value)
		{
			s_Values[key] = value;
		}

		/// "" when the key is missing, as in Unity.
		public static string GetString(string key)
		{
			string value;
			return s_Values.TryGetValue(key, out value) ? value : "";
		}

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			s_Values.Remove(key);
		}

		internal static void DeleteAll()
		{
			s_Values.Clear();
		}
	}

	/// The screen the game was made for: 960 by 640.
	public static class Screen
	{
		public static int width
		{
			get { return 960; }
		}

		public static int height
		{
			get { return 640; }
		}

		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public enum KeyCode
	{
		Return = 13,
	}

	/// There is no input device: the pointer stays at the corner and no key is pressed.
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// Marks a private field that Instantiate copies, as Unity serializes it.
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
