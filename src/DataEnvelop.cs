using System.IO;

/// <summary>
/// One message to the support server: a payload and the sender's details, packed into bytes by
/// Serialize and unpacked by Deserialize.
/// </summary>
public class DataEnvelop
{
	public enum DataType
	{
		ScreenShot
	}

	public byte[] data;
	public string type;
	public string gameID;
	public string senderAddress;
	public string time;
	public string senderExtraData;

	/// <summary>
	/// The payload as a length (-1 for null) and its bytes, then each string as a presence flag and
	/// the string.
	/// </summary>
	public byte[] Serialize()
	{
		MemoryStream memory = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(memory);
		writer.Write(data == null ? -1 : data.Length);
		if(data != null)
			writer.Write(data);
		foreach(string text in new string[] { type, gameID, senderAddress, time, senderExtraData })
		{
			writer.Write(text != null);
			if(text != null)
				writer.Write(text);
		}
		writer.Flush();
		return memory.ToArray();
	}

	public static DataEnvelop Deserialize(byte[] bytes)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(bytes));
		DataEnvelop env = new DataEnvelop();
		int length = reader.ReadInt32();
		env.data = length < 0 ? null : reader.ReadBytes(length);
		env.type = ReadText(reader);
		env.gameID = ReadText(reader);
		env.senderAddress = ReadText(reader);
		env.time = ReadText(reader);
		env.senderExtraData = ReadText(reader);
		return env;
	}

	static string ReadText(BinaryReader reader)
	{
		return reader.ReadBoolean() ? reader.ReadString() : null;
	}
}
