// Stands in for SimpleJSON: JSON.Parse, string-keyed nodes and string values; the parsing is done by System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

		public static JSONNode Parse(string aJSON) {
			using (JsonDocument doc = JsonDocument.Parse(aJSON, options)) {
				return new JSONNode(doc.RootElement.Clone());
			}
		}
	}

	public class JSONNode {
		readonly JsonElement element; // default (Undefined) for a missing key

		internal JSONNode(JsonElement element) { this.element = element; }

		// The child under aKey, or an empty node when there is none, so chains never throw.
		public JSONNode this[string aKey] {
			get {
				JsonElement child;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child)) return new JSONNode(child);
				return new JSONNode(default(JsonElement));
			}
		}

		public string Value {
			get {
				switch (element.ValueKind) {
					case JsonValueKind.Undefined: return "";
					case JsonValueKind.String: return element.GetString();
					default: return element.GetRawText();
				}
			}
		}

		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
	}
}
