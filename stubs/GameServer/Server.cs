// Stand-in for the game's server (its HTTP API): a small HTTP server on 127.0.0.1 with just the
// routes the client's in-build code calls, keeping its users and config in memory. Each route is
// one method in `routes`, keyed by its path under the base URL; more are added the same way.
// Start: dotnet run --project stubs/GameServer -- <port>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
	/// <summary>One request as a route sees it: its query and form fields.</summary>
	public class Request
	{
		public NameValueCollection query;
		public NameValueCollection form;
	}

	public class Server : IDisposable
	{
		public readonly string baseURL;
		/// <summary>Route methods by path ("config", "user/login"); each returns the reply object, sent as JSON.</summary>
		public readonly Dictionary<string, Func<Request, object>> routes = new Dictionary<string, Func<Request, object>>();
		/// <summary>The config route's reply: GameJSON.Config fields by name. Fields left out keep the client's defaults.</summary>
		public readonly Dictionary<string, object> config = new Dictionary<string, object>();
		readonly Dictionary<int, Dictionary<string, object>> users = new Dictionary<int, Dictionary<string, object>>();
		/// <summary>The routes the screens call, with their data.</summary>
		public readonly ScreenRoutes screens = new ScreenRoutes();
		readonly HttpListener listener = new HttpListener();
		int nextUid = 100001;

		public Server(int port)
		{
			baseURL = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(baseURL);
			config["api_url"] = baseURL;
			config["support_url"] = baseURL + "support";
			routes["config"] = Config;
			routes["user/register"] = Register;
			routes["user/login"] = Login;
			screens.Register(this);
		}

		public void Start()
		{
			listener.Start();
			Task.Run(async () =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = await listener.GetContextAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Handle(context));
				}
			});
		}

		public void Dispose() { listener.Close(); }

		void Handle(HttpListenerContext context)
		{
			Request request = new Request { query = context.Request.QueryString };
			using (StreamReader body = new StreamReader(context.Request.InputStream))
				request.form = HttpUtility.ParseQueryString(body.ReadToEnd());
			string path = context.Request.Url.AbsolutePath.Trim('/');
			object reply;
			lock (this)
			{
				if (routes.TryGetValue(path, out Func<Request, object> route)) reply = route(request);
				else
				{
					context.Response.StatusCode = 404;
					reply = Error("No route " + path);
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		internal static object Error(string message) { return new { data = new { error_message = message } }; }

		object Config(Request request) { return config; }

		/// <summary>Makes a new user at level 1 and returns its uid.</summary>
		object Register(Request request)
		{
			int uid = nextUid++;
			users[uid] = new Dictionary<string, object> { { "uid", uid }, { "name", "Player" + uid }, { "level", 1 }, { "exp", 0 } };
			return new { data = new { uid } };
		}

		/// <summary>The user with a new session, or an error for an unknown uid.</summary>
		object Login(Request request)
		{
			int.TryParse(request.query["uid"], out int uid);
			if (!users.TryGetValue(uid, out Dictionary<string, object> user)) return Error("No user " + uid);
			return new { data = new { user, session = Guid.NewGuid().ToString("N") } };
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 5080);
			server.Start();
			Console.WriteLine("Game server stand-in on " + server.baseURL);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
