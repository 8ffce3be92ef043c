using System;
using System.Collections.Generic;

/// <summary>
/// One request to the game server as HTTPRequest.Send takes it: the path under the server's base
/// URL, the query (getParam) and form (postParam) fields, the waiting and timeout triggers in
/// milliseconds, and after the reply its code, text, bytes and headers. Success, Failed and
/// Waiting hand the request to the caller's callbacks. HTTPRequest signs the fields only on the
/// first attempt.
/// </summary>
public class URLRequest
{
	public string basePath;
	public string URL;
	public string fullURL;
	public string queryString;
	public Dictionary<string, object> getParam;
	public Dictionary<string, object> postParam;
	public int attempt = 1;
	public float waitingTrigger = 1000f;
	public float timeoutTrigger = 15000f;
	public bool Slient;

	public int RespondCode;
	public string RespondText;
	public byte[] RespondByteArray;
	public Dictionary<string, string> RespondHeader;
	public string error;

	private Action<URLRequest> onSuccess;
	private Action<URLRequest> onFailed;
	private Action<URLRequest> onWaiting;

	public URLRequest(string baseURL, string basePath, Dictionary<string, object> getParam, Dictionary<string, object> postParam, Action<URLRequest> onSuccess, Action<URLRequest> onFailed, Action<URLRequest> onWaiting = null)
	{
		this.basePath = basePath;
		this.getParam = getParam;
		this.postParam = postParam;
		this.onSuccess = onSuccess;
		this.onFailed = onFailed;
		this.onWaiting = onWaiting;
		URL = baseURL + basePath;
		fullURL = URLBuilder.BuildURL(URL, getParam);
		queryString = basePath + URLBuilder.BuildQuery(getParam, true);
	}

	public void Success()
	{
		if (onSuccess != null) onSuccess(this);
	}

	public void Failed(string error)
	{
		this.error = error;
		if (onFailed != null) onFailed(this);
	}

	/// <summary>
	/// Runs when no reply has come by waitingTrigger.
	/// </summary>
	public void Waiting()
	{
		if (onWaiting != null) onWaiting(this);
	}
}
