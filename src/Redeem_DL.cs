/*
 * Splits a deep link's query string into campaign, channel and redeem values, matching keys
 * case-insensitively. Create reports success only when campaign and redeem are both non-empty.
 */
using System;

[Serializable]
public class Redeem_DL{
	private DeepLinkData _deepLinkData;
	private string[] _data;
	


	private static string[] ATTRIBUTES = new string[] {"campaign", "channel", "redeem"};


	private Redeem_DL(){}

	/// <summary>
	/// The instance is returned even when success is false, so callers must check the flag.
	/// </summary>
	public static Redeem_DL Create(DeepLinkData data, out bool success){
		Redeem_DL i = new Redeem_DL ();
		i.Init (data);
		if (string.IsNullOrEmpty (i.Campaign) || string.IsNullOrEmpty(i.Redeem)) {
			success = false;
		} else {
			success = true;
		}
		return i;
	}


	public DeepLinkData DeepLink{
		get { return _deepLinkData; }
	}


	public string[] Data{
		get{ return _data; }
	}


	public string Campaign{
		get{ return _data [0]; }
	}

	public string Channel{
		get{ return _data [1]; }
	}


	public string Redeem{
		get{ return _data [2]; }
	}


	private void Init(DeepLinkData data){
		int len = ATTRIBUTES.Length;
		_deepLinkData = data;
		_data = new string[len];
		char[] delim = {'&'};
		// Drops the first character, usually the leading '?'. For example, "?Campaign=x&redeem=y"
		// gives Campaign "x", Redeem "y" and Channel null.
		string query = _deepLinkData.Query.Substring (1);
		string[] keyValues = query.Split (delim);
		delim = new char[]{'='};
		foreach (string s in keyValues) {
			string[] keyValue = s.Split (delim);
			for (int i = 0; i < len; i++) {
				// Pairs without '=' are skipped, a repeated key keeps its last value, and text
				// after a second '=' is dropped.
				if(keyValue.Length > 1 && keyValue[0].ToLower().Equals(ATTRIBUTES[i])) {
					_data [i] = keyValue [1];
					break;
				}
			}
		}
	}


}
