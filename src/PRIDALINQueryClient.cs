/*
 * Sends a PNG screenshot of the game, along with details about the device, to a server over TCP
 * when the Delete key or the middle mouse button is pressed. Start gathers the sender label, the
 * device details and the game id a tenth of a second after startup. Update starts the
 * SendScreenShot coroutine, which captures the screen at the end of the frame and hands the PNG
 * bytes to a new thread. That thread wraps the bytes and the fields from Start in a DataEnvelop,
 * asks the server on port 61000 with a "GetScreenShot" request, and sends the envelope only after
 * an "Ok" reply.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Threading;

public class PRIDALINQueryClient : MonoBehaviour {
	public string serverAddress = "192.168.10.31";
	string senderIp;
	string gameid;
    string senderExtraData;
	
	/// <summary>
	/// Returns the first IPv4 address in this host's DNS entry, skipping IPv6 ones, or an empty
	/// string if there is none.
	/// </summary>
	public string LocalIPAddress(){
		IPHostEntry host;
		string localIP = "";
		host = Dns.GetHostEntry(Dns.GetHostName());
		foreach (IPAddress ip in host.AddressList)
		{
			if (ip.AddressFamily == AddressFamily.InterNetwork)
			{
				localIP = ip.ToString();
				break;
			}
		}
		return localIP;
	}

    /// <summary>
    /// Runs as a coroutine that fills senderIp, senderExtraData and gameid, which the send thread
    /// reads later.
    /// </summary>
    IEnumerator Start()
    {
		yield return new WaitForSeconds(0.1f);
		// The label is the address followed by the device model in brackets, with a space before
		// the closing bracket; GetSafeFilename later makes it fit for a file name.
		senderIp = LocalIPAddress() + " [" + SystemInfo.deviceModel + " ]";
        senderExtraData = "";

        string moreDetails;
        moreDetails = "System.Environment.UserName : " + System.Environment.UserName + "\n";
        moreDetails += "Screen Size : " + Screen.width + "x" + Screen.height +"\n";
        moreDetails += "Screen Aspect : " + PRIDALIN.UI.aspectRatio + "\n";
        moreDetails += "SystemInfo.deviceModel : " + SystemInfo.deviceModel+ "\n";
        moreDetails += "SystemInfo.deviceName : " + SystemInfo.deviceName+ "\n";
        moreDetails += "SystemInfo.deviceType : " + SystemInfo.deviceType+ "\n";
        moreDetails += "SystemInfo.deviceUniqueIdentifier : " + SystemInfo.deviceUniqueIdentifier+ "\n";
        moreDetails += "SystemInfo.graphicsDeviceID : " + SystemInfo.graphicsDeviceID+ "\n";
        moreDetails += "SystemInfo.graphicsDeviceName : " + SystemInfo.graphicsDeviceName+ "\n";
        moreDetails += "SystemInfo.graphicsDeviceVendor : " + SystemInfo.graphicsDeviceVendor+ "\n";
        moreDetails += "SystemInfo.graphicsDeviceVersion : " + SystemInfo.graphicsDeviceVersion+ "\n";
        moreDetails += "SystemInfo.graphicsMemorySize : " + SystemInfo.graphicsMemorySize + "\n";
        moreDetails += "SystemInfo.graphicsPixelFillrate : " + SystemInfo.graphicsPixelFillrate + "\n";
        moreDetails += "SystemInfo.graphicsShaderLevel : " + SystemInfo.graphicsShaderLevel + "\n";
        moreDetails += "SystemInfo.maxTextureSize : " + SystemInfo.maxTextureSize + "\n";
        moreDetails += "SystemInfo.npotSupport : " + SystemInfo.npotSupport + "\n";
        moreDetails += "SystemInfo.processorCount : " + SystemInfo.processorCount + "\n";
        moreDetails += "SystemInfo.processorType : " + SystemInfo.processorType + "\n";
        moreDetails += "SystemInfo.supportsAccelerometer : " + SystemInfo.supportsAccelerometer + "\n";
        moreDetails += "SystemInfo.supportsRenderTextures : " + SystemInfo.supportsRenderTextures + "\n";
        moreDetails += "SystemInfo.supportsComputeShaders : " + SystemInfo.supportsComputeShaders + "\n";
        moreDetails += "SystemInfo.supportsGyroscope : " + SystemInfo.supportsGyroscope + "\n";
        moreDetails += "SystemInfo.systemMemorySize : " + SystemInfo.systemMemorySize + "\n";
        senderExtraData = moreDetails;

        // Requires a TextAsset at Resources/PRIDALIN/Bundle.
        gameid = Resources.Load<TextAsset>("PRIDALIN/Bundle").text;
    }
	
	/// <summary>
	/// Cleared when a capture starts and set again by EnableTakeScreenShot one second later.
	/// </summary>
	bool canTakeScreenShot = true;
	
	void EnableTakeScreenShot()
	{
		canTakeScreenShot = true;
	}
	
	IEnumerator SendScreenShot()
	{
		Debug.LogWarning("SendScreenShot() connected");
		
		// Limits captures to one per second; presses within that window are dropped, not queued,
		// as are presses before Start has gathered the sender's details that the thread sends.
		if(canTakeScreenShot && senderIp != null)
		{
			canTakeScreenShot = false;
			Invoke("EnableTakeScreenShot",1);
			
			Debug.LogWarning("SendScreenShot() Taking");
			// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen
			// rather than a partly drawn one.
			yield return new WaitForEndOfFrame();

            try
            {
                Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
                // Read screen contents into the texture
                tex.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0);
                tex.Apply();
                var bytes = tex.EncodeToPNG();
                // The encoded bytes are their own array, so the texture can be destroyed right
                // away while the thread is still sending them.
                new Thread(SendScreenShotThreaded).Start(bytes);

                // decreasing memory consumption ;)
                Destroy(tex);
                Resources.UnloadUnusedAssets();
            }catch(Exception ex)
            {
                Debug.LogError("SendScreenShot()\n" + ex.Message + "\n" + ex.StackTrace);
            }
            
		}
	}
	
	/// <summary>
	/// Fields are not zero-padded, so 9 h 5 min 7 s 42 ms gives "[9-5-7-42]".
	/// </summary>
	string GetLongTime()
	{
		DateTime t = DateTime.Now;
		return t.Day +"-"+ t.Month +"-"+ t.Year +" [" + t.Hour +"-"+ t.Minute+"-"+ t.Second+"-"+ t.Millisecond +"]";
	}
	
    public string GetSafeFilename(string filename)
    {
        // Each invalid file-name character becomes "_", so "a/b" gives "a_b", because '/' is
        // invalid on every platform.
        return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));

    }
	
	/// <summary>
	/// Runs on its own thread, so connecting and sending do not hold up the game; it gets the PNG
	/// bytes as an object and reads the fields that Start set.
	/// </summary>
	void SendScreenShotThreaded(object dataToSend)
	{
		DataEnvelop env = new DataEnvelop();
			env.data = dataToSend as byte[];
			env.type = DataEnvelop.DataType.ScreenShot.ToString();
			env.gameID =  gameid;
			env.senderAddress = GetSafeFilename(senderIp);
			env.time = GetLongTime();
            env.senderExtraData = senderExtraData;
		
		byte[] enveDataByteArray = env.Serialize();
		
		TcpClient client = null;
		try{
			client = new TcpClient();
			// Connect blocks this thread until the server answers or the attempt fails; a failure
			// lands in the empty catch and the screenshot is dropped without a message.
			client.Connect(serverAddress, 61000);

			NetworkStream stream = client.GetStream();


			TheHandler.SendDataWithHeader(ASCIIEncoding.ASCII.GetBytes("GetScreenShot"), stream);

			// Getting reaction from server
			string reaction = ASCIIEncoding.ASCII.GetString(TheHandler.GetDataDecodedByHeader(stream));
			// Any other reply, including an empty one, ends the exchange without sending the
			// envelope.
			if(reaction == "Ok")
			{
				// Send the screenshot envelope to the server.
				TheHandler.SendDataWithHeader(enveDataByteArray, stream);
			}
			
			// Clean up.
			stream.Close();
			client.Close();
		}
		catch
		{}
		finally
		{
			// Also on a failed connect or send, the socket and its stream are released.
			if(client != null)
				client.Close();
		}
		
		env = null;
		enveDataByteArray = null;
		dataToSend = null;
	}

    void Update()
    {
        // Each press starts a new coroutine, and the one-second limit inside SendScreenShot drops
        // any extra presses.
        if (Input.GetKeyDown(KeyCode.Delete) || Input.GetMouseButtonDown(2))
        {
            StartCoroutine(SendScreenShot());
        }
    }
}
