// A plain stand-in for the translation page that GoogleTranslaterDataMining asks: a tiny HTTP
// server on 127.0.0.1 that answers every GET with a page in the form the tool parses, holding a
// made-up translation (the text tagged with the language code, e.g. "Red [es]").
// The tool's address stays as it is: point the standard HTTP proxy variable at this server
// (http_proxy=http://127.0.0.1:<Port>) before the first WWW request, and the request comes here
// in proxy form ("GET http://translate.google.co.in/m?...&tl=es&...&q=Red HTTP/1.1").
// A TcpListener is used because HttpListener matches a proxied request by its host
// (translate.google.co.in), which it accepts only when bound to every address, not to loopback.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class TranslatePage
{
	TcpListener listener;

	public int Port
	{
		get
		{
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}
	}

	/// <summary>
	/// Starts listening on 127.0.0.1 at the given port (0 picks a free one).
	/// </summary>
	public static TranslatePage Start(int port)
	{
		TranslatePage page = new TranslatePage();
		page.listener = new TcpListener(IPAddress.Loopback, port);
		page.listener.Start();
		Thread thread = new Thread(page.Serve);
		thread.IsBackground = true;
		thread.Start();
		return page;
	}

	public void Stop()
	{
		listener.Stop();
	}

	void Serve()
	{
		try
		{
			while(true)
			{
				using(TcpClient client = listener.AcceptTcpClient())
				{
					Answer(client.GetStream());
				}
			}
		}
		catch(SocketException)
		{
			// Stop() ends the wait for the next request.
		}
		catch(ObjectDisposedException)
		{
		}
	}

	static void Answer(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string requestLine = reader.ReadLine() ?? "";
		while(!string.IsNullOrEmpty(reader.ReadLine()))
		{
		}
		string[] parts = requestLine.Split(' ');
		string language = null, text = null;
		int query = parts.Length > 1 ? parts[1].IndexOf('?') : -1;
		if(query >= 0)
		{
			foreach(string pair in parts[1].Substring(query + 1).Split('&'))
			{
				int eq = pair.IndexOf('=');
				string value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				if(pair.StartsWith("tl="))
					language = value;
				else if(pair.StartsWith("q="))
					text = value;
			}
		}
		string status = "200 OK", body;
		if(language == null || text == null)
		{
			status = "404 Not Found";
			body = "<html><body>No text to translate</body></html>";
		}
		else
		{
			string dir = language == "ar" ? "rtl" : "ltr";
			body = "<html><body><div dir=\"" + dir + "\" class=\"t0\">" + Encode(text + " [" + language + "]") + "</div></body></html>";
		}
		byte[] content = Encoding.UTF8.GetBytes(body);
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
			+ content.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(content, 0, content.Length);
	}

	/// <summary>
	/// Writes '<', '&' and every non-ASCII character as a numeric entity (&#60;), which the tool
	/// turns back into characters.
	/// </summary>
	static string Encode(string text)
	{
		StringBuilder result = new StringBuilder();
		foreach(char c in text)
		{
			if(c == '<' || c == '&' || c > 126)
				result.Append("&#" + (int)c + ";");
			else
				result.Append(c);
		}
		return result.ToString();
	}
}
