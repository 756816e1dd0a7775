// Stand-in for Unity's UnityEngine.WWW: a download over HttpClient (or a file:// read) that runs while the frames go on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine;

/// <summary>
/// Each instance starts its fetch on a background task when built, counted in _downloading until it
/// ends; file URLs are read from disk, and hosts named in UNITY_WWW_HOSTS are redirected.
/// </summary>
public class WWW
{
	// Host name -> "127.0.0.1:port": such URLs are fetched over plain http from there. From UNITY_WWW_HOSTS (name=address,...).
	public static Dictionary<string, string> hosts = Hosts();
	static HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
	internal static int _downloading;
	Task _task;

	public WWW(string __url) : this(__url, null)
	{
	}

	public WWW(string __url, byte[] __postData)
	{
		Interlocked.Increment(ref _downloading);
		_task = Task.Run(() => Fetch(__url, __postData)).ContinueWith(t => Interlocked.Decrement(ref _downloading));
	}

	public byte[] bytes { get; private set; } = new byte[0];
	public string text { get { return Encoding.UTF8.GetString(bytes); } }
	public string error { get; private set; }
	public bool isDone { get { return _task.IsCompleted; } }

	async Task Fetch(string __url, byte[] __postData)
	{
		try
		{
			Uri uri = new Uri(__url);
			if (uri.IsFile)
			{
				bytes = await File.ReadAllBytesAsync(uri.LocalPath);
				return;
			}
			string address;
			if (hosts.TryGetValue(uri.Host, out address))
				uri = new Uri("http://" + address + uri.PathAndQuery);
			HttpRequestMessage request = new HttpRequestMessage(__postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
			if (__postData != null)
			{
				request.Content = new ByteArrayContent(__postData);
				request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			}
			using (HttpResponseMessage response = await _client.SendAsync(request))
			{
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
		catch (Exception e)
		{
			error = e.Message;
		}
	}

	public void LoadImageIntoTexture(Texture2D __texture)
	{
		// Bytes that are not an image leave the texture unchanged here, unlike Unity, which loads
		// a small question-mark image.
		__texture.LoadImage(bytes);
	}

	public static string EscapeURL(string __text)
	{
		return HttpUtility.UrlEncode(__text);
	}

	static Dictionary<string, string> Hosts()
	{
		Dictionary<string, string> hosts = new Dictionary<string, string>();
		foreach (string entry in (Environment.GetEnvironmentVariable("UNITY_WWW_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] p = entry.Split('=');
			hosts[p[0].Trim()] = p[1].Trim();
		}
		return hosts;
	}
}
