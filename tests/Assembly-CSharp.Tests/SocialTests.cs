using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Button text shown while a log-in waits for its answer.
	/// </summary>
	const string Wait = "Connecting to Facebook...";

	// The main menu with no Facebook session kept from an earlier test
	static void Menu(RuntimePlatform __platform = RuntimePlatform.LinuxPlayer)
	{
		Scenes.Reset(__platform);
		typeof(FacebookScoreManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// One second of frames lets the splash hand over to the main menu.
		Scenes.Run("load Splash", "wait 1");
	}

	static string Text(string __name) => Scenes.Get(__name).GetComponent<BitmapText>().Text;

	// Frames go on while the downloads take real time
	static void Until(Func<bool> __done)
	{
		// At most 300 rounds of a 10 ms sleep and a 0.1 s frame, so about 3 s of real time; the
		// loop stops as soon as done is true.
		for (int i = 0; i < 300 && !__done(); i++)
		{
			Thread.Sleep(10);
			Scenes.Run("wait 0.1");
		}
	}

	// A local server: the reply's body, or status 500 for null
	static HttpListener Serve(Func<HttpListenerRequest, string> __reply, out string __address)
	{
		return Scenes.Serve(c =>
		{
			string s = __reply(c.Request);
			// A null reply gives status 500 with the body fail, which the tweet test then finds in
			// the log.
			c.Response.StatusCode = s == null ? 500 : 200;
			c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(s ?? "fail"));
		}, out __address);
	}

	[Fact]
	public void FacebookLogInFromTheMenu()
	{
		Menu();
		Scenes.Run("call MainMenuLogic.FacebookLogin");
		Material b = Scenes.Get("FacebookButton").GetComponent<Renderer>().material;
		Assert.Equal(Wait, Text("FacebookButton"));
		// While waiting, the button is drawn at half alpha; it returns to 1 when the answer comes.
		Assert.Equal(0.5f, b.color.a);

		Scenes.Run("wait 3");
		Assert.Equal("Log out of Facebook", Text("FacebookButton"));
		Assert.Equal(1.0f, b.color.a);
		Assert.Equal(5, PlatformHelper.Facebook.users.Length);
		FacebookBase.User me = Assert.Single(PlatformHelper.Facebook.users, u => u.isMe);
		Assert.Equal("Test Player", me.name);

		// Pressed again it logs out: no score is taken until the next log-in
		int score = me.score, loggedOut = 0;
		GlobalEventManager.instance.SubscribeEvent("FACEBOOK_LOGGEDOUT", (e, p) => loggedOut++);
		// The first call logs out, so the 900 reported next leaves the player's score as it was.
		Scenes.Run("call MainMenuLogic.FacebookLogin", "call ScoreManager.ReportScore 900");
		Assert.Equal("Log in with Facebook", Text("FacebookButton"));
		Assert.Equal(1.0f, b.color.a);
		Assert.Equal(1, loggedOut);
		Assert.False(PlatformHelper.Facebook.IsAuthorized());
		Assert.Equal(score, me.score);

		Scenes.Run("call MainMenuLogic.FacebookLogin", "wait 3");
		Assert.Equal("Log out of Facebook", Text("FacebookButton"));
	}

	[Fact]
	public void AFailedLogInTriedAgainEndsTheWaitAgain()
	{
		Menu();
		for (int i = 0; i < 2; i++)
		{
			// The platform answers at once: not authorized yet
			Scenes.Run("call MainMenuLogic.FacebookLogin");
			// Called by hand, the completion sees no session and ends the wait; the second pass
			// shows that a retry does the same.
			FacebookScoreManager.instance.OnLoginComplete();
			Assert.Equal("Facebook is not available", Text("FacebookButton"));
		}
	}

	[Fact]
	public void FacebookFeedPost()
	{
		Scenes.Reset();
		PlatformHelper.Facebook.PostMessage("me", "Melk", "http://melk", null, "Bounce", "Hi", null);
		// Only name, link and description reach the feed dialog; the other arguments add no key.
		Assert.Equal(new Dictionary<string, string> { { "name", "Melk" }, { "link", "http://melk" }, { "description", "Bounce" } }, FBBinding.lastFeedDialog);
	}

	[Fact]
	public void TwitterLogInAndOutFromTheMenu()
	{
		Menu();
		Scenes.Run("call MainMenuLogic.TwitterLogin");
		Assert.Equal("TEST PLAYER", TwitterManager.TwitterUsername());
		Assert.Equal("Log out of Twitter", Text("TwitterButton"));
		// Twitter log-in leaves the Facebook button untouched.
		Assert.Equal("Log in with Facebook", Text("FacebookButton"));

		Scenes.Run("call MainMenuLogic.TwitterLogin");
		Assert.Null(TwitterManager.TwitterUsername());
		Assert.Equal("Log in with Twitter", Text("TwitterButton"));
	}

	[Fact]
	public void WebFacebookLogInListsUsersByScore()
	{
		Menu(RuntimePlatform.WebGLPlayer);
		bool fail = true, noPictures = false;
		List<string> asked = new List<string>();
		string me = "{\"id\":\"100000000000001\",\"name\":\"Me\"}";
		using HttpListener h = Serve(r =>
		{
			string p = r.RawUrl;
			asked.Add(p);
			// While fail is set, every request gets 500. Otherwise the path picks friends, scores
			// or pictures, and noPictures makes the pictures request fail.
			return fail ? null : p.Contains("/games") ? "{\"data\":[{\"user\":{\"id\":\"1\",\"name\":\"A\"}},{\"user\":" + me + "}]}"
				: p.Contains("/scores") ? "{\"data\":[{\"user\":{\"id\":\"1\",\"name\":\"A\"},\"score\":10},{\"user\":" + me + ",\"score\":30}]}"
				: noPictures ? null : "{\"1\":{\"url\":\"a\"},\"100000000000001\":{\"url\":\"m\"}}";
		}, out string at);
		WWW.hosts["graph.facebook.com"] = at;

		Scenes.Run("call MainMenuLogic.FacebookLogin");
		Until(() => Text("FacebookButton") != Wait);
		Assert.NotEqual(Wait, Text("FacebookButton"));
		// The failed log-in still leaves the wait, with no users.
		Assert.Empty(PlatformHelper.Facebook.users);

		// Log out, then in again with the server answering
		Scenes.Run("call MainMenuLogic.FacebookLogin");
		Assert.Equal("Log in with Facebook", Text("FacebookButton"));
		Assert.False(PlatformHelper.Facebook.IsAuthorized());
		fail = false;
		Scenes.Run("call MainMenuLogic.FacebookLogin");
		Until(() => PlatformHelper.Facebook.users.Length > 0);
		// Users come sorted by score, 30 before 10, each with the URL mapped to its id and isMe
		// set for the player.
		Assert.Equal(new[] { "Me30mTrue", "A10aFalse" }, Array.ConvertAll(PlatformHelper.Facebook.users, u => u.name + u.score + u.pictureURL + u.isMe));
		// The failed attempt made one request and the second attempt asked for games first. That
		// makes entries 2 and 3 the scores and pictures requests for id 1 and the player's id,
		// joined by an encoded comma.
		Assert.Equal(new[] { "/000000000000000/scores?ids=1%2c100000000000001", "/pictures?ids=1%2c100000000000001" }, asked.GetRange(2, 2));
		Assert.Equal("Log out of Facebook", Text("FacebookButton"));

		// Without pictures the users are still listed
		noPictures = true;
		// Logs out and in again in one run, now with the pictures request failing.
		Scenes.Run("call MainMenuLogic.FacebookLogin", "call MainMenuLogic.FacebookLogin");
		Until(() => Text("FacebookButton") != Wait);
		Assert.Equal(new[] { "Me30True", "A10False" }, Array.ConvertAll(PlatformHelper.Facebook.users, u => u.name + u.score + u.pictureURL + u.isMe));
	}

	[Fact]
	public void WebTweetPostsTheEscapedStatus()
	{
		Scenes.Reset(RuntimePlatform.WebGLPlayer);
		string posted = null;
		using HttpListener h = Serve(r =>
		{
			posted = r.HttpMethod + " " + r.RawUrl + " " + new StreamReader(r.InputStream).ReadToEnd();
			return null;
		}, out string at);
		WWW.hosts["api.twitter.com"] = at;

		typeof(TwitterBase).GetMethod("PerformPostMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TwitterManager.Twitter, new object[] { "Mr Melk & me" });
		Until(() => Scenes.log.Count > 0);
		// The status is form-encoded: spaces become + and & becomes %26.
		Assert.Equal("POST /1.1/statuses/update.json status=Mr+Melk+%26+me", posted);
		// The 500 reply is logged with its status line and body.
		Assert.Equal("Error posting tweet: 500 Internal Server Error\nwww Text: fail", Scenes.log[0]);
	}

	[Fact]
	public void IOSNativeCallbacksReachTheSocialObject()
	{
		Menu(RuntimePlatform.IPhonePlayer);
		using HttpListener h = Serve(r => "{}", out string at);
		WWW.hosts["graph.facebook.com"] = at;
		Scenes.Run("call MainMenuLogic.FacebookLogin", "call MainMenuLogic.TwitterLogin", "wait 1");
		// The native log-in answers only through a callback, so the wait text still shows.
		Assert.Equal(Wait, Text("FacebookButton"));
		Assert.False(PlatformHelper.Facebook.IsAuthorized());

		// A refused log-in ends the wait; the next one is accepted
		GameObject f = Scenes.Get("Facebook");
		Assert.IsType<TwitteriOSDevice>(f.GetComponent<TwitterBase>());
		// The native callbacks are delivered by SendMessage to the Facebook object.
		f.SendMessage("OnAuthFail", "denied");
		Assert.Equal("Facebook is not available", Text("FacebookButton"));
		Scenes.Run("call MainMenuLogic.FacebookLogin");
		f.SendMessage("OnAuthSuccess");
		Until(() => Text("FacebookButton") != Wait);
		Assert.Equal("Log out of Facebook", Text("FacebookButton"));
		// After success, the graph request to the server, answered with {}, is logged.
		Assert.Contains("Source:{}", Scenes.log);

		int n = FBBinding.logoutCount;
		PlatformHelper.Facebook.LogOut();
		// Log-out goes through the native binding once.
		Assert.Equal(n + 1, FBBinding.logoutCount);
		Assert.False(PlatformHelper.Facebook.IsAuthorized());
	}
}
