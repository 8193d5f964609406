/*
 * Checks the lobby scene through menuButton. The tests cover the six best-score texts on a fresh
 * and on a saved profile, the level buttons and Escape, opening a level by tapping Start, the link
 * and quit messages, and the ads shown at startup. The scene is reloaded after the prefs are
 * saved, so the texts are read again from the new values.
 */
using UnityEngine;
using Xunit;

public class LobiTestleri : Sahne
{
	[Fact]
	public void LobbyShowsTheSavedBestsAndZeroOnAFreshInstall ()
	{
		Ac ("lobby");
		var menu = Bul<menuButton> ();
		Assert.Equal (new[] { "0", "0", "0", "0", "0", "0" }, new[] { menu.HS1.text, menu.BD1.text, menu.BM1.text, menu.HS2.text, menu.BD2.text, menu.BM2.text });

		PlayerPrefs.SetFloat ("hs1", 12);
		PlayerPrefs.SetFloat ("bd1", 3);
		PlayerPrefs.SetFloat ("bm1", 1234.6f);
		PlayerPrefs.SetFloat ("hs2", 7);
		PlayerPrefs.SetFloat ("bd2", 2);
		PlayerPrefs.SetFloat ("bm2", 99.4f);
		Ac ("lobby");
		menu = Bul<menuButton> ();
		// The saved bests show rounded to whole numbers: 1234.6 gives "1235" and 99.4 gives "99".
		Assert.Equal (new[] { "12", "3", "1235", "7", "2", "99" }, new[] { menu.HS1.text, menu.BD1.text, menu.BM1.text, menu.HS2.text, menu.BD2.text, menu.BM2.text });
	}

	[Fact]
	public void LevelButtonsOpenTheirMenusEscapeClosesThemAndATapOnStartLoadsTheLevel ()
	{
		Ac ("lobby");
		var menu = Bul<menuButton> ();
		menu.gameObject.SendMessage ("level2");
		Assert.Equal ("sahne2", menu.sahne);
		Assert.False (menu.anaButtonlar.activeSelf);
		Assert.True (menu.levelMenu[1].activeSelf);

		// Frame never clears held keys, so Escape has to be removed by hand after one frame or it
		// would stay pressed in later frames.
		Input.keys.Add (KeyCode.Escape);
		Engine.Frame ();
		Input.keys.Clear ();
		Assert.False (menu.levelMenu[0].activeSelf || menu.levelMenu[1].activeSelf);
		Assert.True (menu.anaButtonlar.activeSelf && menu.ustButtonlar.activeSelf);

		menu.gameObject.SendMessage ("level1");
		Assert.True (menu.levelMenu[0].activeSelf);
		// A corner tap sends its ray well below and to the side of the Start sphere, so nothing
		// loads.
		Tikla (0, 0);
		Assert.False (menu.loading.activeSelf);
		Assert.Equal ("lobby", Application.loadedLevelName);

		// The screen centre lines up with the camera's forward axis. That axis runs from (0, 1,
		// -10) to the Start button at (0, 1, 0), 10 units ahead.
		Tikla (Screen.width / 2f, Screen.height / 2f);
		Assert.True (menu.loading.activeSelf);
		Assert.False (menu.ustButtonlar.activeSelf);
		// The load request is carried out at the end of the same frame, so the new scene's name is
		// already set here.
		Assert.Equal ("sahne1", Application.loadedLevelName);
	}

	[Fact]
	public void LinksOpenTheirPagesAndQuitEndsTheGame ()
	{
		Ac ("lobby");
		var menu = Bul<menuButton> ().gameObject;
		var cikti = Konsol (() =>
		{
			menu.SendMessage ("like");
			menu.SendMessage ("rate");
			menu.SendMessage ("moreGames");
			menu.SendMessage ("quit");
		});
		Assert.Contains ("OpenURL: https://www.facebook.com/", cikti);
		Assert.Contains ("OpenURL: https://play.google.com/", cikti);
		Assert.Contains ("OpenURL: https://itunes.apple.com/", cikti);
		// Quit must be the last line printed.
		Assert.EndsWith ("Quit\n", cikti);
	}

	[Fact]
	public void StartupAdIsShownInTheLobby ()
	{
		var cikti = Konsol (() => Ac ("lobby"));
		Assert.Contains ("Heyzap: started", cikti);
		Assert.Contains ("Heyzap: interstitial shown", cikti);
	}
}
