// Stand-in for Everyplay's MiniJSON: Deserialize to Dictionary<string, object> / List<object> / values, through Newtonsoft.Json.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EveryplayMiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Malformed JSON throws here, while MiniJSON returns null.
		/// </summary>
		public static object Deserialize(string json) { return json == null ? null : Convert(JToken.Parse(json)); }
		static object Convert(JToken t)
		{
			if (t is JObject) return ((JObject)t).Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
			if (t is JArray) return t.Select(Convert).ToList();
			return ((JValue)t).Value;
		}
	}
}
