// Stand-in for the fastJSON library (outside code that no registry serves): only the calls the game
// makes, JSON.Instance.ToObject(text), reading JSON into dictionaries, lists and plain values, and
// JSON.Instance.ToJSON(obj), writing an object as JSON text. The work itself is handed to the SDK's
// System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace fastJSON
{
	/// <summary>Reads JSON text into plain .NET objects and writes objects as JSON text.</summary>
	public class JSON
	{
		private static readonly JSON instance = new JSON();

		public static JSON Instance { get { return instance; } }

		/// <summary>
		/// An object becomes Dictionary&lt;string, object&gt;, an array List&lt;object&gt;, a whole
		/// number long, another number double; strings, booleans and null stay as they are.
		/// </summary>
		public object ToObject(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return Convert(doc.RootElement);
		}

		/// <summary>The object as JSON text: a dictionary becomes a JSON object.</summary>
		public string ToJSON(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}

		private static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> map = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					map[p.Name] = Convert(p.Value);
				return map;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Convert(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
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
