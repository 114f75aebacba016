// Stand-in for Unity's PlayerPrefs (the engine is not in this project): kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		
		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
		
		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.GetValueOrDefault(key, defaultValue);
		}
		
		public static void Save()
		{
		}
		
		public static void DeleteAll()
		{
			values.Clear();
		}
	}
}
