// Stand-in for the Unity engine's WWW and WWWForm: URL escaping, and a real HTTP GET or form POST
// run in the background (HttpClient), so the frame loop goes on while it downloads. A coroutine
// that yields a WWW waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		string errorValue;
		byte[] bytesValue = new byte[0];
		Dictionary<string, string> headers = new Dictionary<string, string>();

		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			HttpRequestMessage message = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (form != null) message.Content = new FormUrlEncodedContent(form.fields);
			Task.Run(() => Fetch(message));
		}

		async Task Fetch(HttpRequestMessage message)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(message, cancel.Token))
				{
					Dictionary<string, string> got = new Dictionary<string, string>();
					foreach (var h in response.Headers) got[h.Key] = string.Join(", ", h.Value);
					foreach (var h in response.Content.Headers) got[h.Key] = string.Join(", ", h.Value);
					bytesValue = await response.Content.ReadAsByteArrayAsync(cancel.Token);
					headers = got;
					if (!response.IsSuccessStatusCode) errorValue = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				errorValue = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		/// <summary>Null while downloading and after a success; the failure's message otherwise.</summary>
		public string error { get { return done ? errorValue : null; } }
		public byte[] bytes { get { return done ? bytesValue : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Dictionary<string, string> responseHeaders { get { return done ? headers : new Dictionary<string, string>(); } }
		public override bool keepWaiting { get { return !done; } }

		/// <summary>Gives up a download still running.</summary>
		public void Dispose() { cancel.Cancel(); }

		/// <summary>Form-style escaping: a space becomes '+', other reserved characters %XX.</summary>
		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}
}
