// Stand-in for the PlayFab client SDK (the game's server, sign-in and cloud script): answers from the "server" section of the stand-ins' settings file.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace PlayFab
{
	public static class PlayFabSettings
	{
		public static string TitleId;
	}

	public class PlayFabError
	{
		public string ErrorMessage { get; set; }
	}

	// Every call answers on a later frame, as from the network; with no server data every call fails.
	public static class PlayFabClientAPI
	{
		static readonly HashSet<string> knownIds = new HashSet<string>();

		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			Debug.Log("PlayFab LoginWithCustomID " + request.CustomId);
			JsonElement? server = Server();
			Engine.Later(() => {
				if (server == null) {
					Fail(errorCallback);
					return;
				}
				// Any custom ID logs in, and it counts as newly created on its first login of the
				// run whatever CreateAccount says; the real API refuses an unknown ID when
				// CreateAccount is false.
				bool created = knownIds.Add(request.CustomId ?? "");
				if (resultCallback != null)
					resultCallback(new LoginResult { NewlyCreated = created });
			});
		}

		public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			Debug.Log("PlayFab ExecuteCloudScript " + request.FunctionName + " " + SimpleJson.SerializeObject(request.FunctionParameter));
			JsonElement? server = Server();
			object value = null;
			// The answer is whatever the server section holds under the function name, so no
			// script runs and the parameters are only logged, where the real API runs the title's
			// cloud script.
			if (server != null && request.FunctionName != null && server.Value.TryGetProperty(request.FunctionName, out JsonElement held))
				value = SimpleJson.FromElement(held);
			Engine.Later(() => {
				if (server == null) {
					Fail(errorCallback);
					return;
				}
				if (resultCallback != null)
					resultCallback(new ExecuteCloudScriptResult { FunctionResult = value });
			});
		}

		static JsonElement? Server()
		{
			JsonElement? server = StubSettings.Section("server");
			if (server == null || server.Value.ValueKind != JsonValueKind.Object)
				return null;
			return server;
		}

		static void Fail(Action<PlayFabError> errorCallback)
		{
			Debug.Log("PlayFab: Cannot connect to the server");
			if (errorCallback != null)
				errorCallback(new PlayFabError { ErrorMessage = "Cannot connect to the server" });
		}
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string TitleId { get; set; }
		public bool CreateAccount { get; set; }
		public string CustomId { get; set; }
	}

	public class LoginResult
	{
		public bool NewlyCreated { get; set; }
	}

	public class ExecuteCloudScriptRequest
	{
		public string FunctionName { get; set; }
		public object FunctionParameter { get; set; }
		public bool GeneratePlayStreamEvent { get; set; }
	}

	public class ExecuteCloudScriptResult
	{
		public object FunctionResult { get; set; }
	}
}

namespace PlayFab.Json
{
	// A JSON object; ToString() gives its JSON.
	public class JsonObject : Dictionary<string, object>
	{
		public override string ToString()
		{
			return SimpleJson.SerializeObject(this);
		}
	}

	// JSON through System.Text.Json.
	public static class SimpleJson
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string SerializeObject(object json)
		{
			return JsonSerializer.Serialize(json, options);
		}

		public static T DeserializeObject<T>(string json, object jsonSerializerStrategy)
		{
			// The strategy argument is ignored here.
			return JsonSerializer.Deserialize<T>(json, options);
		}

		// Objects to JsonObject, arrays to List<object>, strings to string, numbers to double, true/false to bool.
		internal static object FromElement(JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				JsonObject obj = new JsonObject();
				foreach (JsonProperty property in element.EnumerateObject())
					obj[property.Name] = FromElement(property.Value);
				return obj;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
					list.Add(FromElement(item));
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}

namespace PlayFab.Internal
{
	public static class PlayFabUtil
	{
		public static readonly object ApiSerializerStrategy = new object();
	}
}
