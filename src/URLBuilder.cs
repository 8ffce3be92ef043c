using UnityEngine;
using System.Collections.Generic;

public class URLBuilder
{
	public static string BuildURL(string baseUrl, Dictionary<string, object> param)
	{
		return baseUrl + BuildQuery(param, true);
	}

	public static string BuildQuery(Dictionary<string, object> param, bool withQuestionMark = false)
	{
		// A null or empty dictionary yields an empty string even when a question mark is
		// requested.
		if (param == null) return string.Empty;
		if (param.Count == 0) return string.Empty;

		List<string> tmp = new List<string> ();

		if(param != null)
		{
			if (param.Count > 0)
			{
				foreach(KeyValuePair<string, object> pairs in param)
				{
					if(pairs.Value == null)
					{
						// A null value still sends the key, as "key=".
						tmp.Add(pairs.Key + "=");
                            continue;
					}
					tmp.Add(pairs.Key + "=" + WWW.EscapeURL(pairs.Value.ToString()));
				}
			}
		}

		return (withQuestionMark == true ? "?" : string.Empty) + string.Join ("&", tmp.ToArray());
	}
}
