using System.IO;

namespace PRIDALIN{
	/// <summary>
	/// Whole-file reads and writes, as System.IO.File; a write first creates the file's folder.
	/// </summary>
	public static class PRIDALINFile
	{
		public static string ReadAllText(string path)
		{
			return File.ReadAllText(path);
		}

		public static byte[] ReadAllBytes(string path)
		{
			return File.ReadAllBytes(path);
		}

		public static void WriteAllText(string path, string contents)
		{
			CreateFolderOf(path);
			File.WriteAllText(path, contents);
		}

		public static void WriteAllBytes(string path, byte[] bytes)
		{
			CreateFolderOf(path);
			File.WriteAllBytes(path, bytes);
		}

		static void CreateFolderOf(string path)
		{
			string folder = Path.GetDirectoryName(path);
			if(!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
		}
	}
}
