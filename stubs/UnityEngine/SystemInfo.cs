// A plain stand-in for the Unity engine: SystemInfo (facts of this machine; no graphics device, as Unity's "Null Device").
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum DeviceType { Desktop = 3 }
	public enum NPOTSupport { Full = 2 }

	public static class SystemInfo
	{
		public static string deviceModel { get { return ReadLine("/sys/class/dmi/id/product_name", null) ?? "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }

		// A SHA-1 of the machine id (or of the machine name), in hex.
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = ReadLine("/etc/machine-id", null) ?? Environment.MachineName;
				byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(id));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}

		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "Unity Technologies"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } } // Unity 4: -1 when unknown
		public static int graphicsShaderLevel { get { return 0; } }
		public static int maxTextureSize { get { return 16384; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }

		public static string processorType
		{
			get
			{
				try
				{
					foreach (string line in File.ReadLines("/proc/cpuinfo"))
						if (line.StartsWith("model name", StringComparison.Ordinal)) return line.Substring(line.IndexOf(':') + 1).Trim();
				}
				catch (Exception) { }
				// Where /proc/cpuinfo is missing or has no model name line, this stub returns the
				// process architecture name, such as X64, while Unity reports the processor's
				// model name.
				return RuntimeInformation.ProcessArchitecture.ToString();
			}
		}

		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool supportsComputeShaders { get { return false; } }

		// Megabytes.
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

		static string ReadLine(string path, string fallback)
		{
			try
			{
				string s = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
				return s.Length > 0 ? s : fallback;
			}
			catch (Exception) { return fallback; }
		}
	}
}
