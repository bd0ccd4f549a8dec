// Stands in for Xam.Plugins.Settings' ISettings (Plugin.Settings.Abstractions).
namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		string GetValueOrDefault(string key, string defaultValue);
		bool AddOrUpdateValue(string key, string value);
	}
}
