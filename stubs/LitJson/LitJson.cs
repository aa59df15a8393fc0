// Stand-in for LitJson: JsonMapper and JsonData, a thin wrapper handing the parsing to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public class JsonData
	{
		readonly JToken token;
		internal JsonData(JToken token) { this.token = token; }
		public JsonData this[string key] { get { JToken t = token[key]; if (t == null) throw new System.Collections.Generic.KeyNotFoundException(key); return new JsonData(t); } }
		public JsonData this[int index] { get { return new JsonData(token[index]); } }
		/// <summary>
		/// Objects and arrays print as JSON text here; LitJson prints fixed labels.
		/// </summary>
		public override string ToString() { return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None); }
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json) { return new JsonData(JToken.Parse(json)); }
	}
}
