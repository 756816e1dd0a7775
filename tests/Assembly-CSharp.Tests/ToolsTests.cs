using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

public class ToolsTests
{
	static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);
	/// <summary>
	/// Triangle k is centred at (xs[k], ys[k]), with its corners at y - 1, y and y + 1.
	/// </summary>
	static float[] xs = { 5, 3, 4 }, ys = { 1, 2, 0 };

	// Triangle k keeps uv (k, corner) and normal z = k; returns the triangles' order.
	static string Order(Mesh m)
	{
		Vector3[] v = m.vertices, n = m.normals;
		Vector2[] uv = m.uv;
		string s = "";
		for (int i = 0; i < 9; i++)
		{
			int k = (int)uv[i].x;
			Assert.Equal(V(xs[k], ys[k] + uv[i].y - 1), v[i]);
			Assert.Equal(k, n[i].z);
			// The first corner of each triangle names it, so s spells out the triangle order.
			if (i % 3 == 0) s += k;
		}
		// Sorting rewrites the vertices, so the indices come back in order 0 to 8.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, m.triangles);
		return s;
	}

	[Fact]
	public void PolygonSorterSortsTrianglesByCentre()
	{
		Scenes.Reset();
		Scenes.Run("object Q MeshFilter MeshRenderer PolygonSorter", "set Q.PolygonSorter.sortAxis Y", "set Q.PolygonSorter.ascending true");
		Mesh m = Scenes.Get("Q").GetComponent<MeshFilter>().mesh;
		Vector3[] v = new Vector3[9], n = new Vector3[9];
		Vector2[] uv = new Vector2[9];
		int[] t = new int[9];
		for (int i = 0; i < 9; i++)
		{
			v[i] = V(xs[i / 3], ys[i / 3] + i % 3 - 1);
			uv[i] = new Vector2(i / 3, i % 3);
			n[i] = V(0, 0, i / 3);
			// Indices start at vertex 3, so the input order is triangles 1, 2, 0.
			t[i] = (i + 3) % 9;
		}
		m.vertices = v; m.uv = uv; m.normals = n; m.triangles = t;
		Scenes.Run("wait 0.1");
		// Sorted by y ascending, the centres 0, 1, 2 belong to triangles 2, 0, 1.
		Assert.Equal("201", Order(m));
		PolygonSorter.SortMesh(m, PolygonSorter.Axis.X, false);
		// Sorted by x descending, the centres 5, 4, 3 belong to triangles 0, 2, 1.
		Assert.Equal("021", Order(m));

		// Triangles sharing vertices each get their own
		Mesh q = new Mesh();
		q.vertices = new[] { V(0, 0), V(1, 0), V(1, 1), V(0, 1) }; q.uv = new Vector2[4]; q.normals = new Vector3[4];
		q.triangles = new[] { 0, 1, 2, 2, 3, 0 };
		PolygonSorter.SortMesh(q, PolygonSorter.Axis.X, true);
		// The centre x of 1/3 for (2, 3, 0) sorts before the 2/3 of (0, 1, 2), and the four shared
		// vertices become six.
		Assert.Equal(new[] { V(1, 1), V(0, 1), V(0, 0), V(0, 0), V(1, 0), V(1, 1) }, q.vertices);
	}

	[Fact]
	public void SupportConvertsSnapsSplitsAndReachesChildren()
	{
		Scenes.Reset();
		Color[] p = { new Color(1, 0.5f, 0, 0.5f) };
		Support.NormalMapToInternal(p);
		Assert.Equal(new Color(0.75f, 0.5f, 0, 1), p[0]);
		Support.NormalMapFromInternal(p);
		Assert.Equal(new Color(1, 0.5f, 1, 0.5f), p[0]);

		Vector3 s = V(1.3f, 2.6f, 7.7f);
		Support.Snap(ref s, 0.5f, 0, 2);
		// Step 0.5 rounds x from 1.3 to 1.5, step 0 leaves y alone, and step 2 rounds z from 7.7
		// to 8.
		Assert.Equal(V(1.5f, 2.6f, 8), s);
		Vector2 w = new Vector2(1.3f, -2.6f);
		Support.Snap(ref w, 0, 1);
		// A step of 0 leaves x alone; step 1 rounds y from -2.6 to -3.
		Assert.Equal(new Vector2(1.3f, -3), w);

		string a, b, c;
		Support.SeparatePathAndFileName("a/b\\c.png", out a, out b);
		// Both slash kinds split at the last one; with no slash the path is empty.
		Assert.Equal(("a/b", "c.png"), (a, b));
		Support.SeparatePathAndFileName("c.png", out a, out b);
		Assert.Equal(("", "c.png"), (a, b));
		Support.SeparateFileNameAndExtension("c.tar.gz", out a, out b);
		// Only the last dot splits off the extension.
		Assert.Equal(("c.tar", "gz"), (a, b));
		Support.SeparateFileNameAndExtension("c", out a, out b);
		Assert.Equal(("c", ""), (a, b));
		Support.SplitPath("a\\b\\c.png", out a, out b, out c);
		// SplitPath gives the folder with forward slashes, the name and the extension.
		Assert.Equal(("a/b", "c", "png"), (a, b, c));
		Support.SplitPath("c", out a, out b, out c);
		Assert.Equal(("", "c", ""), (a, b, c));

		Scenes.Run("object A/B/C", "object A/D", "call Support.SetLayerRecursively A 4", "call Support.SetHideFlagsRecursively A DontSave");
		// A, B, C and D: the calls reach every level below A.
		Assert.Equal(4, Engine.objects.Count);
		Assert.All(Engine.objects, o => Assert.Equal((4, HideFlags.DontSave), (o.layer, o.hideFlags)));

		Scenes.Run("call Support.IgnoreLayerCollision Water UI");
		// Water and UI are Unity's built-in layers 4 and 5.
		Assert.True(Physics.GetIgnoreLayerCollision(5, 4));
	}

	/// <summary>
	/// Picture bytes served for the one known path.
	/// </summary>
	static readonly byte[] Png = Convert.FromHexString("89504E470D0A1A0A0000000D4948445200000002000000010806000000F4227F8A0000000E4944415478DA63F8CFC00042FF010FF903FD9879D7000000000049454E44AE426082");

	[Fact]
	public void RemoteImageShowsTheServedPictureNotAFailingOne()
	{
		Scenes.Reset();
		int served = 0;
		HttpListener http = Scenes.Serve(x =>
		{
			if (x.Request.Url.AbsolutePath == "/4/picture") x.Response.OutputStream.Write(Png);
			else x.Response.StatusCode = 404;
			Interlocked.Increment(ref served);
		}, out string at);
		WWW.hosts["graph.facebook.com"] = at;
		// Bad has no size of its own: its child's is taken
		foreach (string o in new[] { "Pic 4/picture 2", "Bad missing 0", "Bad/Size missing 2" })
		{
			string[] p = o.Split(' ');
			Scenes.Run("object " + p[0] + " MeshFilter MeshRenderer RemoteImage", "set " + p[0] + ".RemoteImage.pictureURL http://graph.facebook.com/" + p[1],
				"set " + p[0] + ".RemoteImage.defaultWidth " + p[2], "set " + p[0] + ".RemoteImage.defaultHeight 3",
				"set " + p[0] + ".MeshRenderer.sharedMaterial Unlit", "enabled " + p[0] + ".MeshRenderer false");
		}
		Renderer pic = Scenes.Get("Pic").GetComponent<Renderer>(), bad = Scenes.Get("Bad").GetComponent<Renderer>();
		// Bad starts on Pic's material, so its texture staying null at the end shows that Pic's
		// picture went into a material of its own.
		bad.sharedMaterial = pic.sharedMaterial;
		Mesh m = pic.GetComponent<MeshFilter>().mesh;
		Scenes.Run("wait 2.5");
		// No mesh is built before the picture arrives.
		Assert.Empty(m.vertices);
		// Up to 200 rounds of 20 ms and one frame, until both requests are served and Pic is
		// shown.
		for (int i = 0; i < 200 && (served < 2 || !pic.enabled); i++)
		{
			Thread.Sleep(20);
			Scenes.Run("wait 0.1");
		}
		// A last pause and frame let the failed download finish too.
		Thread.Sleep(200);
		Scenes.Run("wait 0.1");
		http.Stop();
		WWW.hosts.Remove("graph.facebook.com");
		// The mesh corner is (defaultWidth, defaultHeight) = (2, 3).
		Assert.Equal(V(2, 3), m.vertices[2]);
		Assert.True(pic.enabled);
		Texture2D tex = (Texture2D)pic.sharedMaterial.GetTexture("_MainTex");
		Assert.Equal((2, 1), (tex.width, tex.height));
		// The served picture is decoded at 2 by 1, with a red first pixel.
		Assert.Equal(new Color(1, 0, 0, 1), tex.GetPixel(0, 0));
		Assert.False(bad.enabled);
		Assert.Null(bad.sharedMaterial.GetTexture("_MainTex"));
		Assert.Equal(V(2, 3), bad.GetComponent<MeshFilter>().mesh.vertices[2]);
	}

	[Fact]
	public void PlatformMaterialCopiesTheTemplateAndRedoesItOnANewScreenSize()
	{
		Scenes.Reset();
		Scenes.Run("object Axe MeshRenderer PlatformMaterial", "set Axe.PlatformMaterial._materialTemplate Unlit", "set Axe.PlatformMaterial._lowResTexture Sprites",
			"set Axe.PlatformMaterial._lowResPlayers 128", "object Plain MeshRenderer PlatformMaterial", "wait 0.1");
		Transform axe = Scenes.Get("Axe").transform;
		Material mat = axe.GetComponent<Renderer>().sharedMaterial;
		Assert.Equal("Unlit", mat.shader.name);
		Assert.NotNull(mat.mainTexture);
		Assert.Same(Resources.Load("Sprites"), mat.mainTexture);
		Assert.Equal(V(4, 4, 4), axe.localScale);
		Assert.Equal(72.5f, axe.position.y);
		// Only Plain, which has no template set, logs.
		Assert.Equal(new[] { "No material template" }, Scenes.log);
		Screen.width = 800;
		Scenes.Run("wait 0.1");
		Screen.width = 1024;
		Assert.Equal(V(4, 4, 4), axe.localScale);
		// After a width change Plain logs again, and Axe's scale is still 4.
		Assert.Equal(2, Scenes.log.Count);
	}

	[Fact]
	public void RenderQueueOffsetOffsetsOwnOrChildRenderers()
	{
		Scenes.Reset();
		Scenes.Run("object A MeshRenderer RenderQueueOffset", "set A.MeshRenderer.sharedMaterial Unlit", "set A.RenderQueueOffset.renderQueueOffset 10",
			"set A.RenderQueueOffset.alsoRunOnChildren false", "object B MeshRenderer", "set B.MeshRenderer.sharedMaterial Unlit");
		Renderer a = Scenes.Get("A").GetComponent<Renderer>(), b = Scenes.Get("B").GetComponent<Renderer>();
		Material shared = a.sharedMaterial;
		Scenes.Run("wait 0.1");
		// A gets its own material at 2000 + 10, while the shared one and B stay at 2000.
		Assert.Equal((2000, 2010, 2000), (shared.renderQueue, a.sharedMaterial.renderQueue, b.sharedMaterial.renderQueue));
		Scenes.Run("object C RenderQueueOffset", "set C.RenderQueueOffset.renderQueueOffset 5", "object C/D MeshRenderer", "set C/D.MeshRenderer.sharedMaterial Unlit", "wait 0.1");
		// C has no renderer and leaves alsoRunOnChildren unset, so its child D gets 2000 + 5.
		Assert.Equal((2010, 2000, 2005), (a.sharedMaterial.renderQueue, b.sharedMaterial.renderQueue, Scenes.Get("D").GetComponent<Renderer>().sharedMaterial.renderQueue));
	}

	[Fact]
	public void PlayerFallsOntoTheGroundAndScreenToVirtualLogs()
	{
		Scenes.Reset();
		int w = 0, h = 0;
		PlayerInfo.screenToVirtual(ref w, ref h);
		Assert.Equal((1024, 768), (w, h));
		// Zero sizes come back as 1024 by 768, and the converter logs 1365x1024.
		Assert.Equal(new[] { "1365x1024" }, Scenes.log);

		Scenes.Run("object P CharacterController Player", "position P 0 5 0", "wait 0.5");
		Transform p = Scenes.Get("P").transform;
		Assert.InRange(p.position.y, 0.1f, 4.9f);
		Scenes.Run("wait 1");
		// Dropped from y 5, the player is partway down at 0.5 s and grounded at 0 by 1.5 s.
		Assert.Equal(0, p.position.y);
		Assert.True(p.GetComponent<CharacterController>().isGrounded);
	}

	[Fact]
	public void LitJsonMessagesAndOrderedEnumerator()
	{
		Scenes.Reset();
		Assembly lit = typeof(JsonException).Assembly;
		// JsonException's constructors are non-public, so msg builds one from a single argument
		// and returns its message.
		Func<object, string> msg = x => ((Exception)Activator.CreateInstance(typeof(JsonException), BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { x }, null)).Message;
		Assert.Equal("Invalid token 'True' in input string", msg(Enum.Parse(lit.GetType("LitJson.ParserToken"), "True")));
		Assert.Equal("Invalid character 'x' in input string", msg((int)'x'));

		JsonData a = new JsonData(), b = new JsonData();
		IEnumerator<KeyValuePair<string, JsonData>> list = new List<KeyValuePair<string, JsonData>> { new("a", a), new("b", b) }.GetEnumerator();
		// The enumerator wraps a key-value enumerator and exposes it as an IDictionaryEnumerator.
		IDictionaryEnumerator e = (IDictionaryEnumerator)Activator.CreateInstance(lit.GetType("LitJson.OrderedDictionaryEnumerator"), list);
		Assert.True(e.MoveNext());
		Assert.Equal(("a", a), (e.Key, e.Value));
		Assert.True(e.MoveNext());
		Assert.Equal(new DictionaryEntry("b", b), e.Entry);
		Assert.Equal(e.Entry, e.Current);
		Assert.False(e.MoveNext());
		// Reset starts again from the first entry.
		e.Reset();
		Assert.True(e.MoveNext());
		Assert.Equal("a", e.Key);
	}
}
