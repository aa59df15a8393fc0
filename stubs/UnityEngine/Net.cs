// Stand-in for Unity's WWW and WWWForm (UnityEngine): real HTTP GET and form POST through HttpClient, done asynchronously.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data { get { return new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result; } }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task task;
		byte[] m_bytes = new byte[0];
		string m_error;

		public string url { get; private set; }

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }
		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Fetch(content);
		}

		async Task Fetch(HttpContent content)
		{
			try
			{
				HttpResponseMessage r = content == null ? await client.GetAsync(url) : await client.PostAsync(url, content);
				m_bytes = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception ex) { m_error = ex.InnerException != null ? ex.InnerException.Message : ex.Message; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		// a coroutine waiting on the request: the host gives it a moment of real time to answer
		internal bool WaitDone() { task.Wait(TimeSpan.FromSeconds(10)); return task.IsCompleted; }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_bytes) : ""; } }
		/// <summary>
		/// Unity's WWW reports fractional progress while downloading, but this stub only reports 0
		/// before completion and 1 after.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		/// <summary>
		/// The request keeps running, whereas Unity's WWW aborts an unfinished request on Dispose.
		/// </summary>
		public void Dispose() { }
	}
}
