/*
 * Test screen with editable input, output and pattern areas; pressing Run! strips every character
 * matching the pattern from the input.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class TestingCenter_Emoji : MonoBehaviour {
	
  string origin = "Origin";
  string display = string.Empty;
  /// <summary>
  /// Matches any character outside the letter, number, punctuation, symbol and separator
  /// categories; .NET checks UTF-16 units, so each surrogate half is removed.
  /// </summary>
  string regexPattern = @"[^\p{L}\p{N}\p{P}\p{S}\p{Z}]";
	void OnGUI()
	{
    origin = GUI.TextArea (new Rect (0, 0, Screen.width / 2, Screen.height * .1f), origin);
    display = GUI.TextArea (new Rect (0, Screen.height * .1f, Screen.width / 2, Screen.height * .7f), display);
    regexPattern = GUI.TextArea (new Rect (Screen.width / 2, Screen.height * .1f, Screen.width / 2, Screen.height * .7f), regexPattern);
    if (GUI.Button (new Rect (0, Screen.height * .81f, 100, 25), "Run!"))
    {
      display = RegexReplace (origin, regexPattern);
    }
	}
	
	/// <summary>
	/// An invalid pattern typed into the area makes Regex.Replace throw.
	/// </summary>
	public static string RegexReplace (string input, string pattern)
  {
    return Regex.Replace (input, pattern, string.Empty);
  }
}
