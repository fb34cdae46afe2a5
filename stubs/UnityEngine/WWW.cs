// A plain stand-in for the Unity engine: WWW (real HTTP through one HttpClient, which honours the HTTP_PROXY / HTTPS_PROXY / NO_PROXY settings).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		readonly Task m_task;
		byte[] m_bytes = new byte[0];

		public WWW(string url)
		{
			m_task = Fetch(url);
		}

		public bool isDone { get { return m_task.IsCompleted; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_bytes) : ""; } }
		// The response itself is released as soon as it is read; this drops the bytes kept from it.
		public void Dispose() { m_bytes = new byte[0]; }

		async Task Fetch(string url)
		{
			try
			{
				var req = new HttpRequestMessage(HttpMethod.Get, url);
				using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
				{
					m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				}
			}
			catch (Exception) { } // a failed request reads as empty text
		}
	}
}
