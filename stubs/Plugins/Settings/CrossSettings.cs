// Stands in for Xam.Plugins.Settings' CrossSettings: the values live in a file in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
	/// <summary>
	/// Keeps values as strings in settings.json, rewriting the whole file on every update.
	/// </summary>
	public class CrossSettings : ISettings
	{
		public static ISettings Current { get; } = new CrossSettings();

		readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "settings.json");
		readonly Dictionary<string, string> values;

		CrossSettings()
		{
			values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		public string GetValueOrDefault(string key, string defaultValue)
		{
			lock (values)
				return values.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public bool AddOrUpdateValue(string key, string value)
		{
			lock (values)
			{
				values[key] = value;
				File.WriteAllText(path, JsonSerializer.Serialize(values));
			}
			return true;
		}
	}
}
