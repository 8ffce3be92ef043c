/*
 * Turns a string into the Base64 text of its ASCII bytes.
 */
using UnityEngine;
using System;

namespace ZentaTix
{
	public class Encoding
	{
		public class	Base64
		{
			public static string Encode(string input)
			{
				// Each non-ASCII character becomes '?', so "é" encodes as "Pw==".
				byte[] bytes = System.Text.Encoding.ASCII.GetBytes(input);
				return Convert.ToBase64String(bytes);
			}
		}
	}
}
