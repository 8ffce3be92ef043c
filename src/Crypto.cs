using System;
using System.Text;

/// <summary>
/// The hashes that sign the game's requests.
/// </summary>
public class Crypto
{
	/// <summary>
	/// MD5 of the UTF-8 bytes, as 32 lower-case hex digits.
	/// </summary>
	public static string MD5(string input)
	{
		return Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(input)));
	}
}
