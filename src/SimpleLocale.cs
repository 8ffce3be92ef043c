/*
 * Holds the active translation table in one static dictionary shared by every caller.
 * SetUpDicticonary rebuilds it from the locale CSV, reading one text column chosen by the current
 * language, and refills TipsManager with tip entries along the way. GetString falls back to the
 * key itself when a label is missing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class SimpleLocale
{
	public TextAsset localeFile;
	public string locale_str;

	static private Dictionary<string, string> _localeDictionary = new Dictionary<string, string>();

	public static bool CheckKey(string key)
	{
		if (_localeDictionary.ContainsKey(key))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A missing key comes back unchanged; for example, an absent "LABEL_9" returns "LABEL_9".
	/// </summary>
	public static string GetString(string key)
	{
		if (_localeDictionary.ContainsKey(key))
		{
			return _localeDictionary[key];
		}
		return key;
	}

	public static Dictionary<string, string> dict {
		get {
			return _localeDictionary;
		}
		set {
			_localeDictionary = value;
		}
	}

	public static void SetUpDicticonary()
	{
		Watchdog.SetTimer("Locale::SetUpDicticonary");
		OBDEZA.MCSVFile localeCSV = ResourcesManager.CSVManager.instance.Load(TOS.CsvId.LOCALE);
		// With no CSV, the current table and tips stay as they are, because this return comes
		// before the tips reset.
		if (localeCSV == null) return;

		Dictionary<string, string> tmp_Dict_Locale = new Dictionary<string, string>();
		int rowCount = localeCSV.NumRow();
		//拿掉所有tips
		TipsManager.GetInstance().Reset();
		string key = string.Empty;
		string msg = string.Empty;
		// Rows 0 to rowCount - 2 are read, and rows with an empty first column are skipped.
		for (int i = 0; i < rowCount - 1; i++)
		{
			key = string.Empty;
			msg = string.Empty;
			if (!System.String.IsNullOrEmpty(localeCSV.GetString(i, 0, System.String.Empty)))
			{
				// LANG_ZH reads column 2 and every other language reads column 1. A duplicate key
				// keeps its first text and logs an error.
				if (Common.CurrentLanguageType() == Common.LanguageType.LANG_ZH)
				{
					key = localeCSV.GetString(i, 0, System.String.Empty);
					msg = localeCSV.GetString(i, 2, System.String.Empty);

					try {
						tmp_Dict_Locale.Add(key, msg);
					}
					catch (System.Exception e) {
						 Watchdog.LogError(string.Format("[{0}] (Duplicated Translation Label) Key: {1} Msg: {2}", "SimpleLocale", key, msg));
					}
				}
				else
				{
					key = localeCSV.GetString(i, 0, System.String.Empty);
					msg = localeCSV.GetString(i, 1, System.String.Empty);

					try {
						tmp_Dict_Locale.Add(key, msg);
					}
					catch (System.Exception e) {
						 Watchdog.LogError(string.Format("[{0}] (Duplicated Translation Label) Key: {1} Msg: {2}", "SimpleLocale", key, msg));
					}
				}

				// For creating and adding tips string to TipsManager
				string[] tmp_Array = key.Split('_');
				int tmp_Int = 0;

				// Only keys of exactly two parts with a numeric suffix count as tips: "TIP_12"
				// does, "TIP_A_3" does not.
				if (tmp_Array.Length == 2 && key.StartsWith("TIP_") && int.TryParse(tmp_Array[1], out tmp_Int))
				{
					TipsManager.GetInstance().AddTips(key, msg);
				}
			}
		}
		// The new table replaces the old one in a single assignment at the end.
		dict = tmp_Dict_Locale;

		Watchdog.ReadTimer("Locale::SetUpDicticonary");
	}
}
