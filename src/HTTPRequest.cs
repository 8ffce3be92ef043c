/*
 * Sends a URLRequest through Unity's WWW on a hidden, single-use GameObject whose HTTPRequest
 * component runs the transfer as a coroutine. Send creates the host and calls Request, which
 * starts _Request. On the first attempt _Request signs the request by adding olv and hash query
 * parameters and afe and ness form fields. It then polls once per frame until the transfer
 * finishes, fails or times out, reports the result back through the request's Waiting, Failed or
 * Success callbacks, and destroys its host. The request field is shared with Waiting, which runs
 * later through Invoke.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class HTTPRequest : MonoBehaviour
{

	public URLRequest request;

	/// <summary>
	/// Each call gets its own GameObject, so concurrent requests never share a component or its
	/// request field.
	/// </summary>
	public static void Send(URLRequest requestHandle, string method = "GET")
	{
		var host = new GameObject("[HTTPRequest]");
		host.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector | HideFlags.NotEditable;

		host.AddComponent<HTTPRequest>().Request(requestHandle, method);
	}

	public void Request(URLRequest requestHandle, string method)
	{
		StartCoroutine(_Request(requestHandle, method));
	}

	IEnumerator _Request(URLRequest args, string method)
	{

		request = args;
		string salt = string.Empty;

		// Both triggers are in milliseconds; a timeoutTrigger of 5000 gives a 5 second limit.
		float timeout = request.timeoutTrigger / 1000f;
		float counter = 0;

		// Waiting fires only if the transfer is still running after waitingTrigger milliseconds,
		// because CancelInvoke below removes it as soon as polling stops.
		Invoke("Waiting", request.waitingTrigger / 1000f);

		// Signing happens only on the first attempt and first removes any signature keys already
		// present, because Dictionary.Add below throws on a duplicate key.
		if (request.attempt == 1)
		{
			if (request.postParam != null)
			{
				if (request.postParam.ContainsKey("afe"))
				{
					request.postParam.Remove("afe");
				}
			}
			if (request.postParam != null)
			{
				if (request.postParam.ContainsKey("ness"))
				{
					request.postParam.Remove("ness");
				}
			}
			if (request.getParam != null)
			{
				if (request.getParam.ContainsKey("olv"))
				{
					request.getParam.Remove("olv");
				}
			}
			if (request.getParam != null)
			{
				if (request.getParam.ContainsKey("hash"))
				{
					request.getParam.Remove("hash");
				}
			}

			salt = PlayerPrefs.GetString("STORED_LAST_FLOOR_HASH", string.Empty);

			string desJSON = PlayerPrefs.GetString("GAME_USER_JSON", string.Empty);
			string desTimestamp = (request.getParam != null && request.getParam.ContainsKey("timestamp")) ? request.getParam["timestamp"].ToString() : (Watchdog.GetTimeStamp()).ToString();

			// GAME_USER_JSON holds semicolon-separated key=value pairs, and desJSON is reused as
			// the string that olv signs: Config.salt plus timestamp, then "00" for the account
			// endpoints, else the level and exp values in stored order, so "level=3;exp=120"
			// appends "3120".
			string[] userItems = desJSON.Split(";".ToCharArray());
			desJSON = Config.salt + desTimestamp;

			if ((request.fullURL.Contains("user/login") == true) || (request.fullURL.Contains("user/register") == true) || (request.fullURL.Contains("user/check_exist") == true) || (request.fullURL.Contains("user/bind") == true))
			{
				desJSON = desJSON + "00";
			}
			else if (userItems.Length == 0)
			{
				desJSON = desJSON + "00";
			}
			else
			{
				foreach (string userItem in userItems)
				{
					string[] userInfo = userItem.Split("=".ToCharArray());

					if (userInfo.Length == 2)
					{
						string userKeyName = userInfo[0];
						string userValue = userInfo[1];

						if (userKeyName.Equals("level"))
						{
							desJSON = desJSON + userValue;
						}
						if (userKeyName.Equals("exp"))
						{
							desJSON = desJSON + userValue;
						}
					}
				}
			}

			if (request.getParam != null)
			{
				if (!request.getParam.ContainsKey("olv"))
				{
					// olv is the 7 characters at offsets 4 through 10 of the MD5 digest.
					request.getParam.Add("olv", Crypto.MD5(desJSON).Substring(4, 7));
				}
			}

			// queryString is built before hash is added, so the hash covers olv but not itself.
			request.queryString = request.basePath + URLBuilder.BuildQuery(request.getParam, true);

			string deviceId = SystemInfo.deviceUniqueIdentifier.Replace("-", string.Empty).ToLower();

			// Account endpoints are signed with the device id; every other endpoint is signed with
			// the stored local user id and session token.
			if ((request.URL.Contains("user/login") == true) || (request.URL.Contains("user/register") == true) || (request.fullURL.Contains("user/check_exist") == true) || (request.fullURL.Contains("user/bind") == true))
			{
				if (request.getParam != null)
				{
					request.getParam.Add("hash", Crypto.MD5(Config.salt + request.queryString + deviceId));
				}
			}
			else
			{
				if (request.getParam != null)
				{
					request.getParam.Add("hash", Crypto.MD5(Config.salt + request.queryString + PlayerPrefs.GetInt("GAME_LOCAL_USER", 0) + PlayerPrefs.GetString("GAME_SESSION", string.Empty)));
				}
			}

			request.fullURL = request.URL + URLBuilder.BuildQuery(request.getParam, true);

			if (request.postParam != null)
			{
				// afe hashes a slice of fullURL that starts at half its length and runs for a
				// quarter of it; a length of 100 gives Substring(50, 25).
				request.postParam.Add("afe", Crypto.MD5(request.fullURL.Substring(Mathf.FloorToInt(request.fullURL.Length / 2), Mathf.FloorToInt(request.fullURL.Length / 4))));
			}

			string timestamp = (request.getParam != null && request.getParam.ContainsKey("timestamp")) ? request.getParam["timestamp"].ToString() : (Watchdog.GetTimeStamp()).ToString();

			if (request.postParam != null)
			{
				// ness is the Base64 of a double MD5 over Config.salt, the timestamp and the
				// stored floor hash.
				request.postParam.Add("ness", ZentaTix.Encoding.Base64.Encode(Crypto.MD5(Crypto.MD5(Config.salt + timestamp + salt))));
			}
		}
		WWW www;
		// Any method other than "POST" sends a GET; POST enumerates postParam, so postParam must
		// not be null, and null values are sent as the text "null".
		if (method.Equals("POST"))
		{
			WWWForm post = new WWWForm();

			foreach (KeyValuePair<string, object> pair in request.postParam)
			{
				post.AddField(pair.Key, pair.Value != null ? pair.Value.ToString() : "null");
			}
			www = new WWW(request.fullURL, post);
		}
		else
		{
			www = new WWW(request.fullURL);
		}

		if (request.Slient == true)
		{
			www.threadPriority = ThreadPriority.Low;
		}

		// counter accumulates Time.deltaTime, so the timeout is measured in frame time.
		while (www.isDone == false && www.error == null && counter < timeout)
		{
			counter += Time.deltaTime;
			yield return null;
		}

		CancelInvoke("Waiting");

		// A timeout takes precedence and reports 408; otherwise any error reports 404 whatever
		// status the server sent.
		if (www.error != null || counter >= timeout)
		{
			if (counter >= timeout)
			{
				request.RespondCode = 408;
			}
			else if (www.error != null)
			{
				request.RespondCode = 404;
			}
			request.RespondHeader = www.responseHeaders;
			request.Failed(www.error);
		}
		else
		{
			request.RespondCode = 200;
			request.RespondByteArray = www.bytes;
			request.RespondText = www.text;
			request.RespondHeader = www.responseHeaders;

			if (request.RespondCode != 200)
			{
				Watchdog.LogError("*** Respond Code != 200 ***");
				request.Failed("HTTP/1.1 " + request.RespondCode);
			}
			else
			{
				request.Success();
			}
		}

		// Destroying the host also removes this component, ending its lifetime with the request.
		www.Dispose();
		www = null;

		Destroy(this.gameObject);
	}

	/// <summary>
	/// Invoke calls this method by its name string, so renaming it stops the Waiting callback.
	/// </summary>
	void Waiting()
	{
		request.Waiting();
	}

}
