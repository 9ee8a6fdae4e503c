// Stand-in for the JSONObject library: a JSON tree read with System.Text.Json. As in the library, a
// missing field and any field of what is no object give null; text that doesn't parse gives a NULL
// JSONObject.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type;
	public List<string> keys = new List<string>();
	public List<JSONObject> list = new List<JSONObject>();
	public string str;
	public float n;
	public bool b;

	JSONObject() { }

	// The depth and strictness options change nothing here: System.Text.Json reads the whole text.
	public JSONObject(string json, int maxDepth, bool storeExcessLevels, bool strict) {
		try {
			using (JsonDocument document = JsonDocument.Parse(json)) Read(document.RootElement);
		}
		catch (JsonException) { }
	}

	void Read(JsonElement element) {
		switch (element.ValueKind) {
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty property in element.EnumerateObject()) {
				keys.Add(property.Name);
				list.Add(From(property.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in element.EnumerateArray()) list.Add(From(item));
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = element.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = element.GetSingle();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = element.GetBoolean();
			break;
		}
	}

	static JSONObject From(JsonElement element) {
		JSONObject json = new JSONObject();
		json.Read(element);
		return json;
	}

	public bool IsNull => type == Type.NULL;

	public bool HasField(string name) => keys.Contains(name);

	public JSONObject GetField(string name) {
		int index = keys.IndexOf(name);
		return index < 0 ? null : list[index];
	}
}
