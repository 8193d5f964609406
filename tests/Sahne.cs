using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A fresh start with the example's scenes, as the game registers them.</summary>
public abstract class Sahne
{
	protected Sahne ()
	{
		Engine.Reset ();
		Sahneler.Kaydet ();
	}

	// Loads a scene at the end of one frame; its scripts start in the next.
	protected static void Ac (string sahne)
	{
		Application.LoadLevel (sahne);
		Engine.Run (2 / 60f);
	}

	protected static T Bul<T> () => UnityEngine.Object.FindObjectOfType<T> ();

	protected static Transform Araba => GameObject.Find ("araba ve kameralar/Sport Coupe").transform;

	protected static void Tikla (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.buttonsDown.Add ("Fire1");
		Engine.Frame ();
	}

	// Each text that yazi shows in turn over the given seconds.
	protected static List<string> Yazilar (TextMesh yazi, float saniye)
	{
		var yazilar = new List<string> ();
		for (int i = 0; i < saniye * 60; i++)
		{
			Engine.Frame ();
			if (yazilar.LastOrDefault () != yazi.text) yazilar.Add (yazi.text);
		}
		return yazilar;
	}

	protected static string Konsol (Action action)
	{
		var eski = Console.Out;
		var yazi = new StringWriter ();
		Console.SetOut (yazi);
		try { action (); } finally { Console.SetOut (eski); }
		return yazi.ToString ();
	}
}
