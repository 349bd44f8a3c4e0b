// The stand-ins' settings: one JSON file, named by the environment variable STUBS_SETTINGS,
// holding the game server's data ("server") and the device's answers ("device").
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class StubSettings
	{
		public static JsonElement? Section(string name)
		{
			var path = Environment.GetEnvironmentVariable("STUBS_SETTINGS");
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
			using var doc = JsonDocument.Parse(File.ReadAllText(path));
			return doc.RootElement.TryGetProperty(name, out var section) ? section.Clone() : (JsonElement?)null;
		}
	}
}
