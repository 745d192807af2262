using System;
using System.Linq;
using System.Text;


namespace StringProtection
{
	internal class StringDecoder
	{
		/// <summary>
		/// Decrypts the string.
		/// </summary>
		/// <returns>The string.</returns>
		/// <param name="str">String.</param>
		internal static string DecryptString(string str)
		{
			try
			{
				// different offsets rotating
				uint offset1 = 591983395;
				uint offset2 = 1916441025;

				byte[] indata = Convert.FromBase64String(str);
				byte[] outdata = new byte[indata.Length - 1];

				// get the previous byte for decrypting the byte.
				byte prbyte = indata[0];

				// we start from the second byte, also stored the first byte for decryption
				for (int n = 0; n < outdata.Length; n++)
				{
					outdata[n] = indata[n + 1];

					offset1 = (offset1 * 4343255 + prbyte + 5235457) % 4294967294;
					offset2 = (offset2 * 5354354 + prbyte + 22646641) % 4294967294;

					outdata[n] = (byte)((outdata[n]) - (byte)offset2);
					outdata[n] = (byte)((outdata[n]) ^ offset1);
					prbyte = outdata[n];
				}

				return Encoding.Unicode.GetString(outdata);
			}
			catch
			{
				//silently fails
				return null;
			}
		}

		internal static string DecryptStringUTF8(string str)
		{
			try
			{
				// different offsets rotating
				uint offset1 = 591983395;
				uint offset2 = 1916441025;

				byte[] indata = Convert.FromBase64String(str);
				byte[] outdata = new byte[indata.Length - 1];

				// get the previous byte for decrypting the byte.
				byte prbyte = indata[0];

				// we start from the second byte, also stored the first byte for decryption
				for (int n = 0; n < outdata.Length; n++)
				{
					outdata[n] = indata[n + 1];

					offset1 = (offset1 * 4343255 + prbyte + 5235457) % 4294967294;
					offset2 = (offset2 * 5354354 + prbyte + 22646641) % 4294967294;

					outdata[n] = (byte)((outdata[n]) - (byte)offset2);
					outdata[n] = (byte)((outdata[n]) ^ offset1);
					prbyte = outdata[n];
				}

				return Encoding.UTF8.GetString(outdata);
			}
			catch
			{
				//silently fails
				return null;
			}
		}

		/// <summary>
		/// Decrypts the string fast.
		/// </summary>
		/// <returns>The string fast.</returns>
		/// <param name="str">String.</param>
		internal static string DecryptStringFast(string str)
		{
			if (str == null || str.Length == 0)
				return str;

			var chars = str.ToCharArray();

			for (var i = 0; i < chars.Length; i++)
				chars[i] = (char)(chars[i] - (5725 + i));

			return new string(chars);
		}
	}
}
