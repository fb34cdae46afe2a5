/*
 * Converts text to and from Base64 through UTF-8 bytes, and to and from ASCII bytes, with one
 * framework call each.
 */
using System;
using System.Text;

namespace PRIDALIN
{
	/// <summary>
	/// Text and byte conversions used by the developer server's commands.
	/// </summary>
	public static class StringExtension
	{
		public static string DecodeBase64String(this string base64)
		{
			// Malformed Base64 throws FormatException.
			return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
		}

		public static string EncodeBase64String(this string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		public static byte[] GetASCIIBytes(this string text)
		{
			// Characters outside ASCII become '?', so "é" gives the single byte 63.
			return Encoding.ASCII.GetBytes(text);
		}

		public static string GetASCIIString(this byte[] bytes)
		{
			return Encoding.ASCII.GetString(bytes);
		}
	}
}
