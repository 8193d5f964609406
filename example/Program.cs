using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the host's part on the stand-in engine: loads the lobby and plays one session as a user
/// would, printing what the screen's texts show at each step.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Sahneler.Kaydet ();
		Application.LoadLevel ("lobby");
		Engine.Run (2 / 60f);
		var menu = Object.FindObjectOfType<menuButton> ();
		Console.WriteLine ($"lobby: level 1 best money {menu.BM1.text}, level 2 best money {menu.BM2.text}");

		menu.gameObject.SendMessage ("level1");
		Input.mousePosition = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		Input.buttonsDown.Add ("Fire1");
		Engine.Frame ();
		Console.WriteLine ($"level1, tap on Start: loading shown {menu.loading.activeSelf}");
		Engine.Frame ();
		var g = Object.FindObjectOfType<geriSayim> ();
		var araba = GameObject.Find ("araba ve kameralar/Sport Coupe").transform;
		Console.WriteLine ($"scene {Application.loadedLevelName}");

		g.gameObject.SendMessage ("geriSayimButton");
		Izle ("countdown", g.p, 6);

		var kontrol = Object.FindObjectOfType<musteriControl> ();
		Engine.Run (0.5f);
		Sur (araba, kontrol.musteri.First (m => m.activeSelf).transform.position, "a waiting passenger");
		var al = araba.gameObject.GetComponent<musteriAl> ();
		Console.WriteLine ($"passenger aboard {musteriAl.musteriAlindi}, destination {al.hedefTrans.gameObject.name}, fare {al.mesafe:0.}");
		Sur (araba, al.hedefTrans.position, "the destination");
		Console.WriteLine ($"money {al.moneyYazi1.text}, passenger aboard {musteriAl.musteriAlindi}");

		g.gameObject.SendMessage ("Pause");
		Console.WriteLine ($"pause: time scale {Time.timeScale}, pause buttons shown {g.PauseButtonlar.activeSelf}");
		g.gameObject.SendMessage ("Resume");
		Izle ("resume", g.p, 5);

		while (!g.finalObje.activeSelf) Engine.Frame ();
		Console.WriteLine ($"time {g.sureYazi.text}: final money {g.finalMoney.text}, best {g.finalMoneyBest.text}");

		g.gameObject.SendMessage ("MainMenu");
		Engine.Run (2 / 60f);
		Console.WriteLine ($"lobby: level 1 best money {Object.FindObjectOfType<menuButton> ().BM1.text}");
	}

	// Runs frames for the given seconds and prints each new text.
	static void Izle (string adim, TextMesh yazi, float saniye)
	{
		var son = "";
		for (int i = 0; i < saniye * 60; i++, Engine.Frame ())
			if (yazi.text != son) Console.WriteLine ($"{adim}: p shows \"{son = yazi.text}\" at time scale {Time.timeScale}");
	}

	// Stands in for the player and the physics: drives the car at 15 m/s to a point, then waits 3 s.
	static void Sur (Transform araba, Vector3 yer, string nereye)
	{
		Console.WriteLine ($"driving to {nereye} at {yer}");
		araba.LookAt (yer);
		while (Vector3.Distance (araba.position, yer) > 0.25f)
		{
			araba.position = araba.position + (yer - araba.position).normalized * 0.25f;
			Engine.Frame ();
		}
		Engine.Run (3);
	}
}
