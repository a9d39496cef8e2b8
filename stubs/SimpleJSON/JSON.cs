// Stands in for SimpleJSON (JSON.Parse, JSONNode): the parsing is handed to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
	}

	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode(JsonElement element) { this.element = element; }

		public JSONNode this[string key] =>
			element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out var child) ? new JSONNode(child) : new JSONNode(default);

		public string Value => element.ValueKind switch
		{
			JsonValueKind.String => element.GetString(),
			JsonValueKind.Undefined or JsonValueKind.Null => "",
			_ => element.GetRawText(),
		};

		public static implicit operator string(JSONNode node) => node?.Value;
	}
}
