/*
 * Drives the support server and its screenshot client over loopback TCP, using the server's
 * framing: a 20-byte header holding Size: and a 15-digit decimal body length, followed by the
 * body. Each test gets clean prefs, a reset engine and its own temporary folder, which becomes the
 * current directory so the server's relative ExtraData paths land there; Dispose disables the
 * handler, switches back and deletes the folder. Serve must run before any connection is opened.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>
/// The support-screenshot client and the developer server TheHandler, over 127.0.0.1, in a fresh working folder.
/// TheHandler listens only when the OS user name contains "devuser"; under any other user a test checks that it does not.
/// </summary>
public class SupportServerTests : IDisposable
{
	static readonly bool Dev = Environment.UserName.ToLower().Contains("devuser");
	const string Update = "/Users/devuser/Desktop/PRIDALIN Update/";
	readonly string home = Directory.GetCurrentDirectory(), work = Path.Combine(Path.GetTempPath(), "server-test-" + Guid.NewGuid().ToString("N"));
	TheHandler handler;

	public SupportServerTests()
	{
		Play.FreshPrefs();
		Engine.Reset();
		Directory.CreateDirectory(Path.Combine(work, "ExtraData", "APKToInstall"));
		Directory.SetCurrentDirectory(work);
	}

	public void Dispose()
	{
		if (handler != null)
			handler.enabled = false; // stops its listeners, whose threads would keep the process alive
		Directory.SetCurrentDirectory(home);
		Directory.Delete(work, true);
	}

	void Serve()
	{
		handler = new GameObject("Server").AddComponent<TheHandler>();
		// One engine step runs the new component's start-up before any test connects.
		Engine.Step();
	}

	static NetworkStream Open(int port = 61000)
	{
		TcpClient client = new TcpClient("127.0.0.1", port);
		// Five seconds without data makes a read throw, so a silent server fails the test rather
		// than hanging it.
		client.ReceiveTimeout = 5000;
		return client.GetStream();
	}

	static void Send(NetworkStream s, string text)
	{
		TheHandler.SendDataWithHeader(Encoding.ASCII.GetBytes(text), s);
	}

	// One framed reply; throws instead of spinning if the server closes or stays silent.
	static string Get(NetworkStream s)
	{
		byte[] head = new byte[20];
		s.ReadExactly(head);
		// The last 15 header bytes, from offset 5, hold the body length in decimal.
		byte[] body = new byte[int.Parse(Encoding.ASCII.GetString(head, 5, 15))];
		s.ReadExactly(body);
		return Encoding.ASCII.GetString(body);
	}

	static string Ask(string command)
	{
		using (NetworkStream s = Open())
		{
			Send(s, command);
			return Get(s);
		}
	}

	// A command answered "Ok" before its content is sent; the content goes whatever the answer, so that the server is never left waiting.
	static string Upload(string command, string content)
	{
		using (NetworkStream s = Open())
		{
			Send(s, command);
			string answer = Get(s);
			Send(s, content);
			return answer;
		}
	}

	static bool WaitFor(Func<bool> done)
	{
		// Polls up to 100 times with 50 ms sleeps, about five seconds, then checks once more so
		// the result reflects the final state.
		for (int i = 0; i < 100 && !done(); i++)
			Thread.Sleep(50);
		return done();
	}

	internal static string Shipped(string path, [CallerFilePath] string me = "")
	{
		// CallerFilePath fills me with this source file's path at compile time, so the result is
		// relative to the folder above tests, the project root; ToolsTests relies on this as well.
		return Path.Combine(Path.GetDirectoryName(me), "..", path);
	}

	[Fact]
	public void NothingListensForAnotherUser()
	{
		if (Dev)
			return;
		Serve();
		Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 61000));
		handler.enabled = false;
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Fact]
	public void DeleteSendsTheScreenAndTheDeviceDetailsToTheHandler()
	{
		if (!Dev)
			return;
		Directory.CreateDirectory("Assets/Resources/PRIDALIN");
		File.Copy(Shipped("Assets/Resources/PRIDALIN/Bundle.txt"), "Assets/Resources/PRIDALIN/Bundle.txt");
		new GameObject("Client").AddComponent<PRIDALINQueryClient>().serverAddress = "127.0.0.1";
		Serve();
		Engine.Run(0.2f);
		// The key is held for exactly one step and then released, giving a single press.
		Input.HostSetKey(KeyCode.Delete, true);
		Engine.Step();
		Input.HostSetKey(KeyCode.Delete, false);
		Engine.Step();
		string game = "ExtraData/ScreenShot/PRIDALINGame", details = "";
		// The wait needs one SysConfig.txt that already holds the memory line, so a file seen
		// half-written is polled again rather than accepted.
		Assert.True(WaitFor(() =>
		{
			string[] found = Directory.Exists(game) ? Directory.GetFiles(game, "SysConfig.txt", SearchOption.AllDirectories) : new string[0];
			return found.Length == 1 && (details = File.ReadAllText(found[0])).Contains("SystemInfo.systemMemorySize");
		}));
		Assert.Contains("Screen Size : 960x640", details);
		Texture2D shot = new Texture2D(1, 1);
		shot.LoadImage(File.ReadAllBytes(Directory.GetFiles(game, "*.png", SearchOption.AllDirectories)[0]));
		Assert.Equal(Screen.width, shot.width);
	}

	[Fact]
	public void DeleteRightAtLaunchLeavesTheGameRunning()
	{
		// Runs for any user: with no server and no warm-up, Delete is pressed on the client's
		// first steps, and the half-second sleep gives background work time to log an exception.
		new GameObject("Client").AddComponent<PRIDALINQueryClient>().serverAddress = "127.0.0.1";
		Input.HostSetKey(KeyCode.Delete, true);
		Engine.Step();
		Input.HostSetKey(KeyCode.Delete, false);
		Engine.Step();
		Thread.Sleep(500);
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Fact]
	public void DataEnvelopRoundTripsEveryField()
	{
		// Bytes 0 and 255, a newline and a non-ASCII letter check that binary data and text
		// survive the round trip unchanged.
		var sent = new DataEnvelop { data = new byte[] { 0, 255, 7 }, type = "ScreenShot", gameID = "G", senderAddress = "1.2.3.4 [PC ]", time = "1-2-2024 [3-4-5-6]", senderExtraData = "a\nb é" };
		DataEnvelop got = DataEnvelop.Deserialize(sent.Serialize());
		Assert.Equal(sent.data, got.data);
		Assert.Equal(new[] { sent.type, sent.gameID, sent.senderAddress, sent.time, sent.senderExtraData }, new[] { got.type, got.gameID, got.senderAddress, got.time, got.senderExtraData });
		got = DataEnvelop.Deserialize(new DataEnvelop { time = "t" }.Serialize());
		Assert.True(got.data == null && got.gameID == null && got.time == "t");
	}

	[Fact]
	public void ValidateRefusesANameOffTheTeamListAndLogsIt()
	{
		if (!Dev)
			return;
		Serve();
		File.WriteAllLines("ExtraData/Unity3dTeam.txt", new[] { "alice" });
		// The Validate payload is base64 of three lines, the last being the user name; the refused
		// name must also be written to RecentlyFailedAttempts.txt.
		Assert.Equal("User Unauthorized", Ask("Validate$" + "pc\nmodel\nMallory".EncodeBase64String()));
		Assert.Contains("Mallory", File.ReadAllText("ExtraData/RecentlyFailedAttempts.txt"));
		// A blank list entry must not admit anyone, nor may a name that holds a listed name inside
		// a longer word; as a full name starting with the listed one is accepted in
		// RequestsAreAnsweredFromTheFilesTheyName, matching is not a plain substring test.
		File.WriteAllLines("ExtraData/Unity3dTeam.txt", new[] { "alice", "" });
		Assert.Equal("User Unauthorized", Ask("Validate$" + "pc\nmodel\nMalice".EncodeBase64String()));
	}

	[Fact]
	public void ACommandWhoseHeaderArrivesInTwoPartsIsAnswered()
	{
		if (!Dev)
			return;
		Serve();
		File.WriteAllText("ExtraData/aisinit.unitypackage", "package");
		using (NetworkStream s = Open())
		{
			// The header goes in two writes, 12 bytes then 8 after a 200 ms pause, so the server
			// must gather a header split across reads; its 15 digits announce a 7-byte body,
			// exactly AISINIT.
			s.Write(Encoding.ASCII.GetBytes("Size:0000000"));
			Thread.Sleep(200);
			s.Write(Encoding.ASCII.GetBytes("00000007AISINIT"));
			Assert.Equal("package", Get(s));
		}
	}

	[Fact]
	public void AnEmptyUploadIsStoredWhileItsSenderStaysConnected()
	{
		if (!Dev)
			return;
		Serve();
		using (NetworkStream s = Open())
		{
			// Command, 13-character recipient and file name run together with no separator; the
			// empty content must still be stored while the socket stays open.
			Send(s, "SendFile" + "recipient0001" + "empty.txt");
			Assert.Equal("Ok", Get(s));
			Send(s, "");
			Assert.True(WaitFor(() => File.Exists("ExtraData/Files/recipient0001.txt")));
		}
	}

	[Fact]
	public void AClientThatHangsUpMidMessageEndsItsHandler()
	{
		if (!Dev)
			return;
		Serve();
		// The first write stops inside the header; the second has a full header announcing 10
		// bytes but carries only 3, and each connection is then closed.
		foreach (string part in new[] { "Size:00", "Size:000000000000010abc" })
		{
			// Deleted first so the wait sees the error file written for this case, not the one
			// left by the previous case.
			File.Delete("ServerError.txt");
			using (NetworkStream s = Open())
				s.Write(Encoding.ASCII.GetBytes(part));
			Assert.True(WaitFor(() => File.Exists("ServerError.txt")), part);
		}
	}

	[Fact]
	public void RequestsAreAnsweredFromTheFilesTheyName()
	{
		if (!Dev)
			return;
		Serve();
		File.WriteAllText("ExtraData/aisinit.unitypackage", "package");
		File.WriteAllText("ExtraData/APKToInstall/game.apk", "APK!");
		File.WriteAllLines("ExtraData/Unity3dTeam.txt", new[] { "alice" });
		File.WriteAllText("crossdomain.xml", "<cross-domain-policy/>");
		Assert.Equal("package", Ask("AISINIT"));
		Assert.Equal("Ok", Ask("Validate$" + "pc\nmodel\nAlice Smith".EncodeBase64String()));
		string list, apk;
		using (NetworkStream s = Open())
		{
			Send(s, "GetAPKList");
			list = Get(s);
			Send(s, "GetAPK game.apk");
			apk = Get(s);
		}
		// List replies are Ok followed by the base64 of the file name.
		Assert.Equal("Ok" + "game.apk".EncodeBase64String(), list);
		Assert.Equal("APK!", apk);
		// Port 62001 sends crossdomain.xml without framing and closes, so ReadToEnd returns.
		using (NetworkStream s = Open(62001))
			Assert.Equal("<cross-domain-policy/>", new StreamReader(s).ReadToEnd());

		// The update folder is fixed; CI makes it. Without it (and no right to make it) these commands are left out.
		try { Directory.CreateDirectory(Update); }
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return; }
		string sub = "test-" + Guid.NewGuid().ToString("N");
		Directory.CreateDirectory(Update + sub);
		try
		{
			File.WriteAllText(Update + sub + "/a.txt", "A");
			File.WriteAllText(Update + sub + "/b.txt", "B");
			File.WriteAllText(Update + sub + "/b.txt.meta", "M");
			list = Ask("GetUpdateList");
			// Each entry is its relative path followed by an asterisk, and .meta files are left
			// out.
			Assert.Contains(sub + "/a.txt*", list);
			Assert.DoesNotContain(".meta", list);
			// GetFiles takes a base64 newline-separated path list and answers one base64 line per
			// file, in the order asked.
			Assert.Equal("QQ==\nQg==\n", Ask("GetFiles$" + (sub + "/a.txt\n" + sub + "/b.txt").EncodeBase64String()));
			Assert.Equal("B", Ask("GetFile$" + sub + "/b.txt"));
		}
		finally
		{
			Directory.Delete(Update + sub, true);
		}
	}

	[Fact]
	public void UploadsAreStoredAndHandedToTheirRecipient()
	{
		if (!Dev)
			return;
		Serve();
		Assert.Equal("Ok", Upload("SendFile" + "recipient0001" + "note.txt", "hello"));
		Assert.Equal("Ok", Upload("WebPlayer build7", "unity3d"));
		Assert.True(WaitFor(() => File.Exists("ExtraData/Files/recipient0001.txt") && File.Exists("ExtraData/WebPlayerBuilds/build7.unity3d")));
		string list, note;
		using (NetworkStream s = Open())
		{
			Send(s, "GetMyFileList" + "recipient0001");
			list = Get(s);
			// GetMyFile takes the name the file was sent with, while the stored copy on disk is
			// named after the recipient.
			Send(s, "GetMyFile note.txt");
			note = Get(s);
		}
		Assert.Equal("Ok" + "note.txt".EncodeBase64String(), list);
		Assert.Equal("hello", note);
		// Once fetched, the stored file is removed and the recipient's list answers No.
		Assert.True(WaitFor(() => !File.Exists("ExtraData/Files/recipient0001.txt")));
		Assert.Equal("No", Ask("GetMyFileList" + "recipient0001"));
	}
}
