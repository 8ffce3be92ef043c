/*
 * Checks small helpers, some through the engine loop: query building, Base64, delayed actions and
 * a per-frame event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BuildTests : EngineTest
{
	[Fact]
	public void URLBuilder_JoinsEscapedPairs_AndTreatsEmptyInputAsNoQuery()
	{
		var param = new Dictionary<string, object> { { "uid", 12 }, { "name", "a b&c" }, { "token", null } };
		// The space becomes '+' and '&' becomes %26, and the null token still gives its key, with
		// an empty value.
		Assert.Equal("http://h/p?uid=12&name=a+b%26c&token=", URLBuilder.BuildURL("http://h/p", param));
		Assert.Equal(string.Empty, URLBuilder.BuildQuery(new Dictionary<string, object>(), true));
		Assert.Equal(string.Empty, URLBuilder.BuildQuery(null, true));
	}

	[Fact]
	public void Base64_EncodesAscii()
	{
		Assert.Equal("dWlkPTEy", ZentaTix.Encoding.Base64.Encode("uid=12"));
	}

	[Fact]
	public void CoroutineControl_DoLater_RunsEachActionAfterItsDelay()
	{
		var control = new GameObject("control").AddComponent<CoroutineControl>();
		int ran = 0, second = 0;
		CoroutineControl.instance.DoLater(() => ran++, 0.5f);
		CoroutineControl.instance.DoLater(() => second++, 0.7f);
		// At 0.4s neither action has run; by 0.6s the 0.5s action has run once; by 0.8s the 0.7s
		// one has run too, and neither repeats.
		EngineLoop.RunSeconds(0.4f);
		Assert.Equal(0, ran);
		EngineLoop.RunSeconds(0.2f);
		Assert.Equal(1, ran);
		Assert.Equal(0, second);
		EngineLoop.RunSeconds(0.2f);
		Assert.Equal(1, ran);
		Assert.Equal(1, second);
	}

	[Fact]
	public void UpdateControl_PumpsItsEventOncePerFrame()
	{
		new GameObject("update").AddComponent<UpdateControl>();
		int calls = 0;
		VoidDelegate count = () => calls++;
		UpdateControl.myEvent += count;
		EngineLoop.RunFrames(3);
		// Clearing after three frames means the last two frames add nothing, so the count stays 3.
		UpdateControl.EmptyEvent();
		EngineLoop.RunFrames(2);
		Assert.Equal(3, calls);
	}
}
