// Stand-in for the Plugin.Settings package (Xam.Plugins.Settings): string settings kept in memory for the life of the process.
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new SettingsImplementation();

        class SettingsImplementation : ISettings
        {
            readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue)
            {
                return values.TryGetValue(key, out var value) ? value : defaultValue;
            }

            // True when the stored value changed.
            public bool AddOrUpdateValue(string key, string value)
            {
                var changed = !values.TryGetValue(key, out var old) || old != value;
                values[key] = value;
                return changed;
            }
        }
    }
}
