/*
 * Runs the game's request code against an in-process game server. It checks outcomes, reply codes
 * and the signed fields sent, plus config loading and the register-then-login flow.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Requests go through HTTPRequest.Send to the game-server stand-in, started in-process on a free port.</summary>
public class NetworkTests : EngineTest
{
	readonly GameServer.Server server = new GameServer.Server(FreePort());
	string outcome;

	public NetworkTests()
	{
		server.Start();
		// The game code takes its server address from this variable; Dispose clears it again.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.baseURL);
	}

	public override void Dispose()
	{
		server.Dispose();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
		base.Dispose();
	}

	static int FreePort()
	{
		// Binding port 0 lets the OS pick a free port, which is read and then released.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// <summary>Runs frames at about real time until done, ten seconds at most.</summary>
	static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep(20);
		}
	}

	URLRequest Send(string baseURL, string method, float timeoutMs = 15000f)
	{
		// A fixed timestamp, so the expected olv and ness values below can be computed.
		var getParam = new Dictionary<string, object> { { "timestamp", 1700000000 } };
		// POST gets an empty form and GET gets none; the two callbacks only record which way the
		// request ended.
		var request = new URLRequest(baseURL, "echo", getParam, method == "POST" ? new Dictionary<string, object>() : null,
			r => outcome = "Success", r => outcome = "Failed");
		request.timeoutTrigger = timeoutMs;
		outcome = null;
		HTTPRequest.Send(request, method);
		RunUntil(() => outcome != null);
		return request;
	}

	[Fact]
	public void GetAndPost_ReachSuccess_WithTheReply_AndTheServerSeesTheSignedFields()
	{
		// The echo route sends back the olv and hash query fields and the ness form field as JSON,
		// so the test can check what arrived.
		server.routes["echo"] = r => new Dictionary<string, string> { { "olv", r.query["olv"] }, { "hash", r.query["hash"] }, { "ness", r.form["ness"] } };
		foreach (string method in new[] { "GET", "POST" })
		{
			URLRequest request = Send(server.baseURL, method);
			Assert.Equal(("Success", 200), (outcome, request.RespondCode));
			var seen = JsonSerializer.Deserialize<Dictionary<string, string>>(request.RespondText);
			// olv is the 7 characters from index 4 of MD5(salt + timestamp). hash covers the query
			// string plus "0", and ness, sent only on POST, is the Base64 of MD5 taken twice.
			Assert.Equal(Crypto.MD5(Config.salt + "1700000000").Substring(4, 7), seen["olv"]);
			Assert.Equal(Crypto.MD5(Config.salt + request.queryString + "0"), seen["hash"]);
			Assert.Equal(method == "POST" ? ZentaTix.Encoding.Base64.Encode(Crypto.MD5(Crypto.MD5(Config.salt + "1700000000"))) : null, seen["ness"]);
		}
	}

	[Fact]
	public void RefusedConnection_Fails404_AndSilentServer_Fails408()
	{
		// Nothing listens on a freshly freed port, so the connection is refused and reported as
		// 404.
		URLRequest refused = Send("http://127.0.0.1:" + FreePort() + "/", "GET");
		Assert.Equal(("Failed", 404), (outcome, refused.RespondCode));
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			// This listener never replies, so the 300ms timeout fires and gives 408.
			URLRequest request = Send("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/", "GET", 300f);
			Assert.Equal(("Failed", 408), (outcome, request.RespondCode));
		}
		finally { silent.Stop(); }
	}

	[Fact]
	public void GetConfig_KeepsTheDefaultsOfOmittedFields()
	{
		// Only sample_percentage is set on the server; ac_count 30 and the local-translation
		// switch keep their defaults.
		server.config["sample_percentage"] = 12.5;
		bool done = false;
		Game.GetConfig(() => done = true);
		RunUntil(() => done);
		Assert.Equal(server.baseURL, Game.serverConfig.api_url);
		Assert.Equal(12.5f, Game.serverConfig.sample_percentage);
		Assert.Equal(30, Game.serverConfig.ac_count);
		Assert.True(Game.serverConfig.isUseLocalTranslation);
	}

	[Fact]
	public void Login_LoadsARegisteredUser_AndForgetsAnUnknownOne()
	{
		int done = 0;
		// Register stores the new uid under GAME_LOCAL_USER; Login then loads that user and stores
		// a session.
		Game.Register(() => done++);
		RunUntil(() => done == 1);
		int uid = PlayerPrefs.GetInt("GAME_LOCAL_USER");
		Game.Login(() => done++);
		RunUntil(() => done == 2);
		Assert.Equal(uid, Game.runtimeData.user.uid);
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("GAME_SESSION"));

		// A uid that the server does not know makes Login clear the local user.
		PlayerPrefs.SetInt("GAME_LOCAL_USER", uid + 1);
		Game.Login(() => done++);
		RunUntil(() => done == 3);
		Assert.False(Game.localUserExists);
	}
}
