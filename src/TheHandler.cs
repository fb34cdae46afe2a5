/*
 * Runs a TCP file and messaging server inside a Unity scene, started only when the OS user name
 * contains "devuser". One listener hands each client to its own thread, where HandleClient reads a
 * length-prefixed command with GetDataDecodedByHeader, dispatches on its text and answers with
 * SendDataWithHeader, sometimes reading a follow-up message on the same connection. A second
 * listener returns crossdomain.xml and closes. The connected flag and both listeners are shared
 * across threads; OnDisable clears the flag and stops the listeners, which ends the accept loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Diagnostics;
using UnityEngine;
using PRIDALIN;

public class TheHandler : MonoBehaviour
{
	TcpListener server;
	TcpListener crossDomainServer;
	bool connected ;
	public static float currentProgressOfGetData;
	/// <summary>
	/// connected is set before the accept threads start, since their loops test it first.
	/// </summary>
	void Start ()
	{
		if(Environment.UserName.ToLower().Contains("devuser"))
		{
			server = new TcpListener (IPAddress.Any, 61000);
			server.Start ();
			crossDomainServer = new TcpListener(IPAddress.Any, 62001);
			crossDomainServer.Start ();
			connected = true;
			new Thread (new ThreadStart (AcceptClients)).Start ();
			new Thread (new ThreadStart (AcceptClientsCrossDomain)).Start ();
		}
	}
	/// <summary>
	/// AcceptTcpClient blocks; once OnDisable stops the listener it throws SocketException, which
	/// ends this thread. The 4000 ms sleep takes at most one policy client every four seconds.
	/// </summary>
	void AcceptClientsCrossDomain ()
	{
		while (connected) {
			TcpClient client;
			try {
				client = crossDomainServer.AcceptTcpClient ();
			} catch (SocketException) {
				return;
			}
			new Thread (()=>HandleClientCrossDomain (client)).Start ();
			Thread.Sleep (4000);
		}
	}
	/// <summary>
	/// Sends the policy as raw ASCII with no size header, then closes; failures go to
	/// ServerError.txt instead of ending the thread.
	/// </summary>
	void HandleClientCrossDomain (TcpClient client)
	{
		NetworkStream stream = client.GetStream ();
		try {
			string file = PRIDALINFile.ReadAllText("crossdomain.xml");
			stream.Write (Encoding.ASCII.GetBytes (file), 0, Encoding.ASCII.GetBytes (file).Length);
		} catch(Exception e) {
			PRIDALINFile.WriteAllText("ServerError.txt", e.Message + "\n" + e.StackTrace);
		}
		stream.Close ();
		client.Close ();
	}
	/// <summary>
	/// server is null when Start skipped the listeners, hence the early return before Stop.
	/// </summary>
	void OnDisable ()
	{
		connected = false;
		print("Disabled");
		if(server == null)
			return;
		server.Stop ();
		crossDomainServer.Stop ();
	}
	/// <summary>
	/// Each client runs on a new thread, so a long transfer does not hold up the next accept.
	/// </summary>
	void AcceptClients ()
	{
		while (connected) {
			TcpClient client;
			try {
				client = server.AcceptTcpClient ();
			} catch (SocketException) {
				return;
			}
			new Thread (()=>HandleClient (client)).Start ();
			Thread.Sleep (100);
		}
	}

	/// <summary>
	/// Prefixed commands carry their argument right after the prefix, so each Substring skips
	/// exactly the prefix length: "GetFile$" is 8 characters, so "GetFile$a/b.txt" yields
	/// "a/b.txt". Any exception, including a path refused by EnsureInside, is written to
	/// ServerError.txt and the connection is closed.
	/// </summary>
	void HandleClient (TcpClient client)
	{
		NetworkStream stream = client.GetStream ();
		string fromWhere = "/Users/devuser/Desktop/PRIDALIN Update/";
		try
		{
		byte[] reslt = GetDataDecodedByHeader(stream);
		string data = Encoding.ASCII.GetString (reslt);
		if (data == "AISINIT") {
			string dirOfFile = "ExtraData/aisinit.unitypackage";
			byte[] theBytes = PRIDALINFile.ReadAllBytes(dirOfFile);
			SendDataWithHeader(theBytes, stream);
		} else if (data == "GetUpdateList") {
			// One line per file: relative path, '*', last write time; Unity .meta files and
			// .DS_Store entries are left out.
			string[] files = Directory.GetFiles (fromWhere, "*.*", SearchOption.AllDirectories);
			string theList = "";
			for (int i = 0; i < files.Length; i++) {
				if (!files[i].ToLower ().Contains (".meta") && !files[i].Contains (".DS_Store")) {
					theList += files[i].Replace (fromWhere, "") + "*" + File.GetLastWriteTime (files[i]).ToString () + "\n";
				}
			}
			SendDataWithHeader (Encoding.ASCII.GetBytes (theList), stream);
		} 
		else if(data.Contains("GetFiles$"))
		{
			// The argument is Base64 of newline-separated relative paths; entries of one character
			// or less, such as the empty one after a trailing newline, are skipped. Files return
			// Base64 encoded, one per line, in request order, in one message.
			string[] notReceived = data.Substring(9).DecodeBase64String().Split('\n');
			string allFiles = "";
			for(int i = 0; i < notReceived.Length; i++)
			{
					string fileLink = notReceived[i];
					if(fileLink.Length > 1)
					allFiles += Convert.ToBase64String(PRIDALINFile.ReadAllBytes(EnsureInside(fromWhere, fromWhere + fileLink))) + "\n";
			}
			byte[] theBytes = allFiles.GetASCIIBytes();
			SendDataWithHeader(theBytes, stream);
		}
		else if (data.Contains ("GetFile$")) {
			string fileLink = EnsureInside(fromWhere, fromWhere + data.Substring (8));
			byte[] theBytes = PRIDALINFile.ReadAllBytes(fileLink);
			SendDataWithHeader (theBytes, stream);
		}
		else if(data.Contains("Validate$"))
			{
				string[] nameList = File.ReadAllLines("ExtraData/Unity3dTeam.txt");
				// The third line of the decoded payload is the name; fewer than three lines throws
				// into the catch. Example: name "Red Fox" with entry "fox" matches " red fox ",
				// while entry "fo" does not.
				string[] dataPart = data.Split('$')[1].DecodeBase64String().Split('\n');
				string name = dataPart[2];
				bool authorized = false;
				for(int i = 0; i < nameList.Length; i++)
				{
					// A team entry must be a whole word or words of the name, and a blank line names no one.
					if(nameList[i].Trim().Length > 0 && (" " + name.ToLower() + " ").Contains(" " + nameList[i].Trim().ToLower() + " "))
						{
						authorized = true;
					}
				}
				string sendStatus = "";
				if(authorized)
				{
					sendStatus = "Ok";
					// Each outcome appends a timestamped copy of the decoded payload to its own
					// log.
					File.AppendAllText("ExtraData/RecentlyAuthorized.txt","\n\n" + DateTime.Now.ToString() + "\n" + data.Split('$')[1].DecodeBase64String());
				}
				else
				{
					sendStatus =  "User Unauthorized";
					File.AppendAllText("ExtraData/RecentlyFailedAttempts.txt","\n\n" + DateTime.Now.ToString() + "\n" + data.Split('$')[1].DecodeBase64String());
				}
				SendDataWithHeader(Encoding.ASCII.GetBytes(sendStatus),stream);
			}
		else if (data == "GetScreenShot") {
				// "Ok" invites the client to send a serialized DataEnvelop as a second framed
				// message.
				SendDataWithHeader(Encoding.ASCII.GetBytes("Ok"),stream);
				DataEnvelop returnEnvelp = DataEnvelop.Deserialize(GetDataDecodedByHeader(stream));
				string dir = "ExtraData/ScreenShot/";
				if(!Directory.Exists(dir))
					Directory.CreateDirectory(dir);
				// Each level taken from the envelope is checked against the screenshot root before
				// its folder is created; the image is named by the envelope time, beside
				// SysConfig.txt holding the sender's extra data.
				dir += returnEnvelp.gameID + "/";
				EnsureInside("ExtraData/ScreenShot/", dir);
				if(!Directory.Exists(dir))
					Directory.CreateDirectory(dir);
				dir += returnEnvelp.senderAddress + "/";
				EnsureInside("ExtraData/ScreenShot/", dir);
				if(!Directory.Exists(dir))
					Directory.CreateDirectory(dir);
				string destFile = EnsureInside(dir, dir + returnEnvelp.time + ".png");
				PRIDALINFile.WriteAllBytes(destFile , returnEnvelp.data);
				string destFileInfo = dir + "SysConfig.txt";
				PRIDALINFile.WriteAllText(destFileInfo, returnEnvelp.senderExtraData);
		}
		else if(data.Contains("GetMyFileList"))
		{
				// The name after the 13-character prefix selects the pending list that SendFile
				// appends to. Replies "Ok" plus Base64 of the file names, or "No" when no list
				// exists.
				string fileFrom = data.Substring(13);
				EnsureInside("ExtraData/Files/", "ExtraData/Files/" + fileFrom + ".txt");
				if(File.Exists("ExtraData/Files/" + fileFrom + ".txt"))
				{
					string[] Files = File.ReadAllLines("ExtraData/Files/" + fileFrom + ".txt");
					string listOfFile = "";
					for(int i = 0; i < Files.Length; i++)
					{
						listOfFile += Path.GetFileName(Files[i]);
						if(i < Files.Length - 1)
							listOfFile += "\n";
					}
					listOfFile = "Ok" + listOfFile.EncodeBase64String();
					SendDataWithHeader(listOfFile.GetASCIIBytes(),stream);
					// Sends each listed file whose name matches, pausing 100 ms after each. The
					// list is deleted after any "GetMyFile " request, matched or not, so pending
					// files are offered once.
					string reqMsg = GetDataDecodedByHeader(stream).GetASCIIString();
					if(reqMsg.Contains("GetMyFile "))
					{
						string fileName = reqMsg.Substring(10);
						for(int i = 0; i < Files.Length; i++)
						if(fileName == Path.GetFileName(Files[i]))
							{
								SendDataWithHeader(PRIDALINFile.ReadAllBytes(EnsureInside("ExtraData/Files/", "ExtraData/Files/" + fileName)),stream);
								Thread.Sleep(100);
							}
						File.Delete("ExtraData/Files/" + fileFrom + ".txt");
					}
				}
				else
				{
					SendDataWithHeader("No".GetASCIIBytes(),stream);
				}
		}
		else if(data.Contains("SendFile"))
		{
				// Layout: "SendFile", a fixed 13-character recipient at offsets 8 to 20, then the
				// file name from offset 21. Both paths are checked before "Ok" invites the body,
				// which is stored and its name appended to the recipient's list.
				string fileTo = data.Substring(8,13);
				string fielname = data.Substring(21);
				EnsureInside("ExtraData/Files/", "ExtraData/Files/" + fielname);
				EnsureInside("ExtraData/Files/", "ExtraData/Files/" + fileTo + ".txt");
				SendDataWithHeader("Ok".GetASCIIBytes(),stream);
				byte[] fromRequest = GetDataDecodedByHeader(stream);
				PRIDALINFile.WriteAllBytes("ExtraData/Files/" + fielname, fromRequest);
				File.AppendAllText("ExtraData/Files/"+fileTo+".txt", fielname + "\n");
		}
		else if(data.Contains("WebPlayer "))
		{
				string fileToWrite = data.Substring(10);
				EnsureInside("ExtraData/WebPlayerBuilds/", "ExtraData/WebPlayerBuilds/" + fileToWrite + ".unity3d");
				SendDataWithHeader("Ok".GetASCIIBytes(),stream);
				byte[] fromRequest = GetDataDecodedByHeader(stream);
				PRIDALINFile.WriteAllBytes("ExtraData/WebPlayerBuilds/" + fileToWrite + ".unity3d", fromRequest);
		}
		else if(data == "GetAPKList")
		{
				// With no .apk files nothing is sent. Otherwise "Ok" plus Base64 names is sent,
				// and a following "GetAPK <name>" gets the matching file; Substring(7) skips the
				// prefix and one separator.
				string[] allAPKS = Directory.GetFiles("ExtraData/APKToInstall","*.apk");
				if(allAPKS.Length > 0)
				{
				string listOfAPK = "";
				for(int i = 0;i < allAPKS.Length; i++)
				{
					listOfAPK += Path.GetFileName(allAPKS[i]);
					if(i < allAPKS.Length-1)
						listOfAPK += "\n";
				}
				listOfAPK = "Ok" + listOfAPK.EncodeBase64String();
				SendDataWithHeader(Encoding.ASCII.GetBytes(listOfAPK),stream);
				string apkRequest =  Encoding.ASCII.GetString(GetDataDecodedByHeader(stream));
				if(apkRequest.Contains("GetAPK"))
				{
					string name = apkRequest.Substring(7);
					if(allAPKS.Length > 0)
					{
						for(int i = 0; i < allAPKS.Length; i++)
						{
							string theMatchapk = Path.GetFileName(allAPKS[i]);
							if(name == theMatchapk)
							{
								File.AppendAllText("ServerLog.txt","SendAPK "+name+"\n");
								SendDataWithHeader(PRIDALINFile.ReadAllBytes(allAPKS[i]), stream);
							}
						}
					}
				}
				}
		}
		}
		catch(Exception e){
			PRIDALINFile.WriteAllText("ServerError.txt", e.Message + "\n" + e.StackTrace);
		}
		stream.Close ();
		client.Close ();
	}
	/// <summary>
	/// A frame is a 20-byte ASCII header, "Size:" plus 15 digits, then that many bytes. A header
	/// without ':' is returned as its own 20 characters, after an HTTP policy reply when it
	/// mentions crossdomain.xml. Reads loop because Read may return fewer bytes than asked; a zero
	/// read throws EndOfStreamException.
	/// </summary>
	public static byte[] GetDataDecodedByHeader(NetworkStream stream)
	{
		byte[] headerBytes = new byte[20];
		int checkRead = 0;
		do
		{
			int hRead = stream.Read(headerBytes, checkRead, headerBytes.Length - checkRead);
			if(hRead == 0)
				throw new EndOfStreamException();
			checkRead += hRead;
		}while(checkRead != 20);
		string headerString = Encoding.ASCII.GetString(headerBytes);
		if(headerString.Split(':').Length == 1)
		{
			if(headerString.Contains("crossdomain.xml"))
			{
				string policy = PRIDALINFile.ReadAllText("crossdomain.xml");
				string sendOKMsg = "HTTP/1.1 200 OK\n";
				sendOKMsg += "Content-Type: text/xml\n";
				sendOKMsg += "Content-Length: " + policy.Length + "\n\n";
				sendOKMsg += policy;
				stream.Write(Encoding.ASCII.GetBytes(sendOKMsg), 0, Encoding.ASCII.GetBytes(sendOKMsg).Length);
			}
			return Encoding.ASCII.GetBytes(headerString.Split(':')[0]);
		}
		long sayHowmcuhToRead = long.Parse(headerString.Split(':')[1]);
		long dataRead = 0;
		MemoryStream memoryFromStream = new MemoryStream();
		while(dataRead != sayHowmcuhToRead)
		{
			byte[] responce = new byte[65000];
			int cRead = stream.Read(responce, 0, responce.Length);
			if(cRead == 0)
				throw new EndOfStreamException();
			memoryFromStream.Write(responce, 0, cRead);
			dataRead += cRead;
			Thread.Sleep(10);
		}
		byte[] decodedByyte = memoryFromStream.ToArray();
		memoryFromStream.Close();
		return decodedByyte;
	}
	
	/// <summary>
	/// Reads the same header and sized body as GetDataDecodedByHeader, without the policy reply.
	/// </summary>
	public static byte[] GetDataDecodedByHeaderWithExecption(NetworkStream stream)
	{
		byte[] headerBytes = new byte[20];
		int checkRead = 0;
		do
		{
			int hRead = stream.Read(headerBytes, checkRead, headerBytes.Length - checkRead);
			if(hRead == 0)
				throw new EndOfStreamException();
			checkRead += hRead;
		}while(checkRead != 20);
		string headerString = Encoding.ASCII.GetString(headerBytes);
		if(headerString.Split(':').Length == 1)
		{
			return Encoding.ASCII.GetBytes(headerString.Split(':')[1]);
		}
		long sayHowmcuhToRead = long.Parse(headerString.Split(':')[1]);
		long dataRead = 0;
		MemoryStream memoryFromStream = new MemoryStream();
		while(dataRead != sayHowmcuhToRead)
		{
			byte[] responce = new byte[65000];
			int cRead = stream.Read(responce, 0, responce.Length);
			if(cRead == 0)
				throw new EndOfStreamException();
			memoryFromStream.Write(responce, 0, cRead);
			dataRead += cRead;
			Thread.Sleep(10);
		}
		byte[] decodedByyte = memoryFromStream.ToArray();
		memoryFromStream.Close();
		return decodedByyte;
	}
	
	/// <summary>
	/// progress holds the header bytes read so far (up to 20), then before each body read the
	/// fraction received, from 0 toward 1.
	/// </summary>
	public static byte[] GetDataDecodedByHeaderProgress(NetworkStream stream, ref float progress)
	{
		byte[] headerBytes = new byte[20];
		int checkRead = 0;
		do
		{
			int hRead = stream.Read(headerBytes, checkRead, headerBytes.Length - checkRead);
			if(hRead == 0)
				throw new EndOfStreamException();
			checkRead += hRead;
			progress = checkRead;
		}while(checkRead != 20);
		string headerString = Encoding.ASCII.GetString(headerBytes);
		if(headerString.Split(':').Length == 1)
		{
			if(headerString.Contains("crossdomain.xml"))
			{
				string policy = PRIDALINFile.ReadAllText("crossdomain.xml");
				string sendOKMsg = "HTTP/1.1 200 OK\n";
				sendOKMsg += "Content-Type: text/xml\n";
				sendOKMsg += "Content-Length: " + policy.Length + "\n\n";
				sendOKMsg += policy;
				stream.Write(Encoding.ASCII.GetBytes(sendOKMsg), 0, Encoding.ASCII.GetBytes(sendOKMsg).Length);
			}
			return Encoding.ASCII.GetBytes(headerString.Split(':')[0]);
		}
		long sayHowmcuhToRead = long.Parse(headerString.Split(':')[1]);
		long dataRead = 0;
		MemoryStream memoryFromStream = new MemoryStream();
		while(dataRead != sayHowmcuhToRead)
		{
			progress = (float)((double)dataRead / sayHowmcuhToRead);
			byte[] responce = new byte[65000];
			int cRead = stream.Read(responce, 0, responce.Length);
			if(cRead == 0)
				throw new EndOfStreamException();
			memoryFromStream.Write(responce, 0, cRead);
			dataRead += cRead;
			Thread.Sleep(10);
		}
		byte[] decodedByyte = memoryFromStream.ToArray();
		memoryFromStream.Close();
		return decodedByyte;
	}
    /// <summary>
    /// "D15" pads any int length to 15 digits, so the header is always 20 bytes: 42 bytes gives
    /// "Size:000000000000042".
    /// </summary>
    public static void SendDataWithHeader(byte[] data, NetworkStream stream)
    {
       string headerString = "Size:" + data.Length.ToString("D15");
       byte[] headerBytes = Encoding.ASCII.GetBytes(headerString);
       byte[] theFullMessage = Merge(headerBytes, data);
       stream.Write(theFullMessage, 0, theFullMessage.Length);
    }
    
    
    /// <summary>
    /// The trailing separator keeps "ExtraData/Files" from accepting a sibling such as
    /// "ExtraData/FilesOld". Throws UnauthorizedAccessException when the resolved path is outside;
    /// otherwise returns path as given, not resolved.
    /// </summary>
    private static string EnsureInside(string baseDir, string path)
    {
       string root = Path.GetFullPath(baseDir);
       if(!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
          root += Path.DirectorySeparatorChar;
       if(!Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal))
          throw new UnauthorizedAccessException("Path is outside of " + baseDir + ": " + path);
       return path;
    }
    
    public static byte[] Merge(byte[] array1, byte[] array2)
    {
       byte[] returnArry = new byte[array1.Length + array2.Length];
       array1.CopyTo(returnArry, 0);
       array2.CopyTo(returnArry, array1.Length);
       return returnArry;
    }
}
