// Stand-in for the JSON plug-in (JSON.JsonDecode): parsing handed to System.Text.Json.
using System.Collections;
using System.Text.Json;

public static class JSON {
	public static object JsonDecode(string __json) {
		try {
			using (JsonDocument __doc = JsonDocument.Parse(__json))
				return Decode(__doc.RootElement);
		} catch (System.Exception) {
			return null;
		}
	}

	static object Decode(JsonElement __element) {
		switch (__element.ValueKind) {
			case JsonValueKind.Object:
				Hashtable __table = new Hashtable();
				foreach (JsonProperty __property in __element.EnumerateObject())
					__table[__property.Name] = Decode(__property.Value);
				return __table;
			case JsonValueKind.Array:
				ArrayList __list = new ArrayList();
				foreach (JsonElement __item in __element.EnumerateArray())
					__list.Add(Decode(__item));
				return __list;
			case JsonValueKind.String: return __element.GetString();
			case JsonValueKind.Number: return __element.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
