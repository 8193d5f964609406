/*
 * Checks the round flow run by geriSayim: the intro camera, the countdown texts, pause and resume,
 * running out of time with the stored best, and leaving by retry or main menu. Tests open sahne1
 * or sahne2, call its handlers by name with SendMessage, then step the engine and read cameras,
 * texts, Time.timeScale and PlayerPrefs; Konsol captures printed banner and interstitial messages.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TurTestleri : Sahne
{
	[Fact]
	public void AfterTheIntroTheCarCameraTakesOverAndTheCountdownRuns ()
	{
		// Opening sahne1 closes a banner and picks bm1 as the best-score key, while sahne2 uses
		// bm2.
		var cikti = Konsol (() => Ac ("sahne1"));
		Assert.Contains ("banner closed", cikti);
		var g = Bul<geriSayim> ();
		Assert.Equal ("bm1", g.bm);
		// The intro camera holds for 22.9 s; the next 6 s show 3, 2, 1, GO then clear, and
		// sleepTimeout -1 keeps the screen awake.
		Engine.Run (22.9f);
		Assert.True (g.animasyonCamera.activeSelf);
		Assert.False (g.arabaCamera.activeSelf);

		Assert.Equal (new[] { "", "3", "2", "1", "GO", "" }, Yazilar (g.p, 6));
		Assert.False (g.animasyonCamera.activeSelf);
		Assert.True (g.arabaCamera.activeSelf && g.guiCamera.activeSelf && g.mapCamera.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (-1, Screen.sleepTimeout);
	}

	[Fact]
	public void SkippingTheIntroCountsDownAtOnceAndNeverTwice ()
	{
		Ac ("sahne2");
		var g = Bul<geriSayim> ();
		Assert.Equal ("bm2", g.bm);
		// Skipping slows time to 0.1; over 30 s of frames the sequence appears just once, so the
		// skip never starts a second countdown.
		g.gameObject.SendMessage ("geriSayimButton");
		Assert.Equal (0.1f, Time.timeScale);
		Assert.Equal (new[] { "", "3", "2", "1", "GO", "" }, Yazilar (g.p, 30));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndResumeCountsBackInOnlyAfterTheIntro ()
	{
		Ac ("sahne1");
		var g = Bul<geriSayim> ();
		g.gameObject.SendMessage ("Pause");
		Assert.False (g.OyunButtonlar.activeSelf || g.guiCamera.activeSelf || g.arabaSesler.activeSelf);
		Assert.True (g.PauseButtonlar.activeSelf);
		Assert.Equal (0, Time.timeScale);
		g.gameObject.SendMessage ("Resume");
		Assert.True (g.OyunButtonlar.activeSelf && g.arabaSesler.activeSelf);
		Assert.False (g.PauseButtonlar.activeSelf);
		Assert.Equal (1, Time.timeScale);
		// Resumed before the intro ends, no countdown text is set.
		Assert.Null (g.p.text);

		g.gameObject.SendMessage ("geriSayimButton");
		Engine.Run (6);
		g.gameObject.SendMessage ("Pause");
		// Paused, the time left in sure does not move; resuming mid-round restarts a slowed
		// countdown ending in lower-case go.
		float sure = g.sure;
		Engine.Run (1);
		Assert.Equal (sure, g.sure);
		g.gameObject.SendMessage ("Resume");
		Assert.True (g.OyunButtonlar.activeSelf && g.guiCamera.activeSelf);
		Assert.Equal (0.1f, Time.timeScale);
		Assert.Equal (new[] { "3", "2", "1", "go", "" }, Yazilar (g.p, 5));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WhenTheTimeRunsOutTheRoundEndsOnceAndKeepsTheHigherBest ()
	{
		Ac ("sahne1");
		var g = Bul<geriSayim> ();
		g.gameObject.SendMessage ("geriSayimButton");
		Engine.Run (6);
		Assert.False (g.Son10Saniye.activeSelf);
		// Forcing sure to 11 with 250 earned: after 2 s it reads 9, and 12 s more pass zero, show
		// one interstitial and store 250 under bm1.
		musteriAl.money = 250;
		g.sure = 11;
		Engine.Run (2);
		Assert.Equal ("9", g.sureYazi.text);
		Assert.Equal ("9", g.sureYazi2.text);
		Assert.True (g.Son10Saniye.activeSelf);

		var cikti = Konsol (() => Engine.Run (12));
		Assert.Single (Regex.Matches (cikti, "interstitial shown"));
		Assert.Equal (new[] { "0", "250", "250" }, new[] { g.sureYazi.text, g.finalMoney.text, g.finalMoneyBest.text });
		Assert.Equal (250, PlayerPrefs.GetFloat ("bm1"));
		Assert.True (g.finalObje.activeSelf);
		Assert.False (g.OyunButtonlar.activeSelf || g.PauseButtonlar.activeSelf || g.guiCamera.activeSelf || g.mapCamera.activeSelf);

		// A second round earning 100 keeps the stored best of 250.
		Ac ("sahne1");
		g = Bul<geriSayim> ();
		g.gameObject.SendMessage ("geriSayimButton");
		Engine.Run (6);
		musteriAl.money = 100;
		g.sure = 1;
		Engine.Run (3);
		Assert.Equal (new[] { "100", "250" }, new[] { g.finalMoney.text, g.finalMoneyBest.text });
	}

	[Fact]
	public void RetryReloadsTheLevelAndMainMenuGoesToTheLobby ()
	{
		Ac ("sahne2");
		var g = Bul<geriSayim> ();
		g.gameObject.SendMessage ("Pause");
		// Retry restores time scale 1 and shows loading; the reload happens on the next frame with
		// a new geriSayim, and MainMenu loads lobby the same way.
		g.gameObject.SendMessage ("Retry");
		Assert.Equal (1, Time.timeScale);
		Assert.True (g.loading.activeSelf);
		Assert.False (g.PauseButtonlar.activeSelf || g.finalObje.activeSelf || g.OyunButtonlar.activeSelf);
		Engine.Frame ();
		Assert.Equal ("sahne2", Application.loadedLevelName);
		Assert.NotSame (g, Bul<geriSayim> ());

		g = Bul<geriSayim> ();
		g.gameObject.SendMessage ("MainMenu");
		Assert.True (g.loading.activeSelf);
		Engine.Frame ();
		Assert.Equal ("lobby", Application.loadedLevelName);
	}
}
