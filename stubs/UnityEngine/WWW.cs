// A plain stand-in for the Unity engine: WWW (real HTTP through one HttpClient, which honours the HTTP_PROXY / HTTPS_PROXY / NO_PROXY settings).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	// A coroutine that yields a WWW waits until it is done: it is an IEnumerator whose MoveNext is true while loading.
	public class WWW : IDisposable, IEnumerator
	{
		static readonly HttpClient s_client = new HttpClient();

		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;
		Texture2D m_texture;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			m_task = Fetch(url, postData, headers);
		}

		public string url { get; private set; }
		public bool isDone { get { return m_task.IsCompleted; } }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_bytes) : ""; } }

		public Texture2D texture
		{
			get
			{
				if (m_texture == null && isDone)
				{
					m_texture = new Texture2D(2, 2);
					m_texture.LoadImage(m_bytes);
				}
				return m_texture;
			}
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (var h in headers)
					{
						if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
						{
							req.Content.Headers.Remove(h.Key);
							req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
						else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
				{
					m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
		}

		public void Dispose() { }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return !isDone; }
		void IEnumerator.Reset() { }
	}
}
