/*
 * Turns locale keys into display text through SimpleLocale, then swaps placeholder tokens for
 * values. The params overload pairs arguments into a dictionary for the dictionary overload, which
 * resolves the key before replacing tokens. When showLabel is set, keys come back unchanged. Time
 * spans and counts pick a singular or plural key and fill @num.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Locale
{
	public static bool showLabel = false;

	public static string t(string str, params object[]  args) {
		// so the purpose of this is just to server as an easier method without having to construct a dictionary
		if (args.Length % 2 != 0) {
			Watchdog.Log("Params Error");
			return "Trans_Error";
		}
		
		// An even count below two is zero, so there is nothing to replace.
		if (args.Length < 2) {
			return t(str);
		}
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		// Steps two at a time: ("@num", 5) becomes key "@num" with value "5". A repeated key makes
		// Add throw.
		for (int i = 0; i < args.Length; ++i, ++i) {
			parameters.Add(args[i].ToString(), args[i + 1].ToString());
		}
		
		return t(str, parameters);
	}

	public static string t(string str) {
		if (showLabel) {
			return str;
		}
		string output = SimpleLocale.GetString(str);
		// An empty lookup result falls back to the key itself.
		return output.Equals(string.Empty) ? str : output;
	}

	public static string t(string str, Dictionary<string, string>  args) {
		if (showLabel) {
			return str;
		}

		str = t(str);
		if (args.Count > 0) {
			foreach(KeyValuePair<string, string> entry in args) {
				str = str.Replace(entry.Key, entry.Value);
			}
		}
		return str;
	}

	public static string dateDiff(DateTime time1, DateTime time2 = default(DateTime))
	{
		time2 = (time2 == default(DateTime)) ? DateTime.UtcNow : time2;
		TimeSpan t = new TimeSpan(time1.Ticks - time2.Ticks);
		// The largest whole unit wins: 26 hours gives Days 1, so only the day key is used, for
		// past or future spans alike.
		if (Mathf.Abs(t.Days) >= 1)
		{
			return plural(t.Days, "LABEL_79", string.Empty);
		}
		if (Mathf.Abs(t.Hours) >= 1)
		{
			return plural(t.Hours, "LABEL_78", string.Empty);
		}
		return plural(t.Minutes, "LABEL_77", string.Empty);
	}

	public static string dateDiff(long time1, long time2 = -1L)
	{
		time2 = (time2 == -1L) ? DateTime.UtcNow.Ticks : time2;
		TimeSpan t = new TimeSpan(time1 - time2);
		if (Mathf.Abs(t.Days) >= 1)
		{
			return plural(t.Days, "LABEL_79", string.Empty);
		}
		if (Mathf.Abs(t.Hours) >= 1)
		{
			return plural(t.Hours, "LABEL_78", string.Empty);
		}
		return plural(t.Minutes, "LABEL_77", string.Empty);
	}

	public static string plural(int x, string key_singular, string key_plural = "") {
		// With no plural key given, "_1" is appended, so LABEL_79 becomes LABEL_79_1; zero also
		// takes the singular key.
		key_plural = (key_plural == string.Empty) ? (key_singular + "_1") : key_plural;
		x = Mathf.Abs(x);
		if (x <= 1) {
			return t(key_singular, new Dictionary<string, string>() {
				{"@num", x.ToString()}
			});
		} else {
			return t(key_plural, new Dictionary<string, string>() {
				{"@num", x.ToString()}
			});
		}
	}

	public static string rank(int num) {
		string str = num.ToString();
		if (Common.CurrentLanguageType () == Common.LanguageType.LANG_EN) {
			switch (num) {
				case 1:
					str += "st";
					break;
				case 2:
					str += "nd";
					break;
				case 3:
					str += "rd";
					break;
				default:
					str += "th";
					break;
			}
		}
		return str;
	}

	public Locale () {}
}
