// Stand-in for Easy Save 2 (ES2, ES2Settings): real saving of tagged values in files under persistentDataPath,
// AES-encrypted with the given password when asked; Load of a missing file or tag throws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ES2Settings
{
	public enum ES2FileMode { Create, Append, Read }
	public bool encrypt;
	public string encryptionPassword = "";
	public ES2FileMode fileMode;
	public string filenameData;
	public ES2Settings() { }
	public ES2Settings(string identifier) { filenameData = identifier; }
}

public static class ES2
{
	class Vector3Converter : JsonConverter
	{
		public override bool CanConvert(Type t) { return t == typeof(Vector3); }
		public override void WriteJson(JsonWriter w, object v, JsonSerializer s) { Vector3 p = (Vector3)v; new JArray(p.x, p.y, p.z).WriteTo(w); }
		public override object ReadJson(JsonReader r, Type t, object existing, JsonSerializer s) { JArray a = JArray.Load(r); return new Vector3((float)a[0], (float)a[1], (float)a[2]); }
	}
	static readonly JsonSerializerSettings json = new JsonSerializerSettings { Converters = { new Vector3Converter() } };

	class Target
	{
		public string file, tag = "", password;
		public bool encrypt;
	}

	static Target Parse(string path)
	{
		Target t = new Target();
		string[] parts = path.Split(new[] { '?' }, 2);
		t.file = Path.Combine(Application.persistentDataPath, parts[0]);
		if (parts.Length > 1)
			foreach (string kv in parts[1].Split('&'))
			{
				string[] p = kv.Split(new[] { '=' }, 2);
				string v = p.Length > 1 ? p[1] : "";
				if (p[0] == "tag") t.tag = v;
				else if (p[0] == "encrypt") t.encrypt = v == "true";
				else if (p[0] == "password") t.password = v;
			}
		return t;
	}

	static JObject ReadFile(string file) { return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject(); }

	static byte[] Key(string password) { using (SHA256 sha = SHA256.Create()) return sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")); }

	static string Encrypt(string plain, string password)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key(password);
			aes.GenerateIV();
			byte[] data = Encoding.UTF8.GetBytes(plain);
			byte[] enc = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
			return Convert.ToBase64String(aes.IV.Concat(enc).ToArray());
		}
	}

	static string Decrypt(string cipher, string password)
	{
		byte[] all = Convert.FromBase64String(cipher);
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key(password);
			aes.IV = all.Take(16).ToArray();
			byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16);
			return Encoding.UTF8.GetString(plain);
		}
	}

	static void Write(object value, string path)
	{
		Target t = Parse(path);
		JObject file = ReadFile(t.file);
		// Stores each tagged value as JSON text inside a JSON file; Easy Save 2 writes its own
		// binary format, so save files do not carry over between them.
		string text = JsonConvert.SerializeObject(value, json);
		file[t.tag] = new JObject { { "encrypted", t.encrypt }, { "value", t.encrypt ? Encrypt(text, t.password) : text } };
		File.WriteAllText(t.file, file.ToString());
	}

	static T Read<T>(string path)
	{
		Target t = Parse(path);
		JObject file = ReadFile(t.file);
		JToken entry = file[t.tag];
		if (entry == null) throw new Exception("ES2: no data with the tag \"" + t.tag + "\" in " + t.file);
		string text = (string)entry["value"];
		if ((bool)entry["encrypted"]) text = Decrypt(text, t.password);
		return JsonConvert.DeserializeObject<T>(text, json);
	}

	public static void Save<T>(T value, string path) { Write(value, path); }
	public static void Save<T>(List<T> value, string path) { Write(value, path); }
	public static void Save<K, V>(Dictionary<K, V> value, string path) { Write(value, path); }
	public static T Load<T>(string path) { return Read<T>(path); }
	public static List<T> LoadList<T>(string path) { return Read<List<T>>(path); }
	public static Dictionary<K, V> LoadDictionary<K, V>(string path) { return Read<Dictionary<K, V>>(path); }
	public static bool Exists(string path)
	{
		Target t = Parse(path);
		return File.Exists(t.file) && (t.tag == "" || ReadFile(t.file)[t.tag] != null);
	}
}
