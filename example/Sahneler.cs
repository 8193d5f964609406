using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: the game's scenes in build order, each built with just the objects, tags,
/// colliders and fields that its scripts use. Both levels share one builder.
/// </summary>
public static class Sahneler
{
	/// <summary>
	/// The order of registration sets the scene indices used by Application.LoadLevel(int) and
	/// Application.loadedLevel: lobby is 0, sahne1 is 1 and sahne2 is 2.
	/// </summary>
	public static void Kaydet ()
	{
		Engine.AddLevel ("lobby", Lobi);
		// Both levels are built by the same method, so they differ only in the name reported by
		// Application.loadedLevelName.
		Engine.AddLevel ("sahne1", Seviye);
		Engine.AddLevel ("sahne2", Seviye);
	}

	static void Lobi ()
	{
		// The MainCamera tag is what lets Camera.main find this camera. At (0, 1, -10) with the
		// default rotation it looks along +z, so the Start buttons at (0, 1, 0) sit 10 units
		// straight ahead of it.
		var kamera = new GameObject ("Main Camera") { tag = "MainCamera" };
		kamera.AddComponent<Camera> ();
		kamera.transform.position = new Vector3 (0, 1, -10);

		var menu = new GameObject ("menu").AddComponent<menuButton> ();
		menu.anaButtonlar = new GameObject ("anaButtonlar");
		menu.ustButtonlar = new GameObject ("ustButtonlar");
		// Index 0 is level 1's menu and index 1 is level 2's menu.
		menu.levelMenu = new[] { LevelMenu ("levelMenu1"), LevelMenu ("levelMenu2") };
		menu.loading = Gizli ("loading");
		menu.HS1 = Yazi ("HS1");
		menu.BD1 = Yazi ("BD1");
		menu.BM1 = Yazi ("BM1");
		menu.HS2 = Yazi ("HS2");
		menu.BD2 = Yazi ("BD2");
		menu.BM2 = Yazi ("BM2");

		new GameObject ("heyzap").AddComponent<heyzapManager> ();
	}

	// A level menu holds the Start button, in front of the main camera.
	static GameObject LevelMenu (string ad)
	{
		var menu = Gizli (ad);
		// Start is a child of a hidden level menu. The engine only counts colliders on objects
		// that are active in the hierarchy, so this default 0.5-radius sphere can be hit only
		// while its menu is shown.
		Yerlestir (new GameObject ("Start") { tag = "Start" }, menu, new Vector3 (0, 1, 0)).AddComponent<SphereCollider> ();
		return menu;
	}

	static void Seviye ()
	{
		var araba = Yerlestir (new GameObject ("Sport Coupe") { tag = "Player" }, new GameObject ("araba ve kameralar"), Vector3.zero);
		// This is a solid collider with radius 1. A passenger trigger of radius 2 therefore fires
		// once the car is less than 3 units from it.
		araba.AddComponent<SphereCollider> ().radius = 1;
		araba.AddComponent<AudioSource> ();
		var al = araba.AddComponent<musteriAl> ();
		araba.AddComponent<CarControl> ();
		// It starts disabled. The engine then neither calls Start on it nor sends it any message
		// until something enables it.
		araba.AddComponent<kapiKapat> ().enabled = false;
		araba.AddComponent<musteriOnay> ();
		araba.AddComponent<aracDuzelt> ().araba = araba;
		Yerlestir (new GameObject ("1 kapi"), araba, new Vector3 (1.2f, 0, 0.3f));
		Yerlestir (new GameObject ("2 on"), araba, new Vector3 (1.5f, 0, 1.8f));
		Yerlestir (new GameObject ("2 arka"), araba, new Vector3 (1.5f, 0, -1.5f));
		Yerlestir (new GameObject ("3 on"), araba, new Vector3 (0, 0, 2.8f));
		Yerlestir (new GameObject ("3 arka"), araba, new Vector3 (0, 0, -2.8f));
		Yerlestir (new GameObject ("4 surucu kapisi"), araba, new Vector3 (-1.2f, 0, 0.3f));
		Yerlestir (new GameObject ("kapi"), araba, new Vector3 (1, 0, 0.3f)).AddComponent<Animator> ();
		Yerlestir (new GameObject ("kapiKulbu"), araba, new Vector3 (1.1f, 0.5f, 0.3f));

		al.musteriKafa = Gizli ("musteriKafa");
		al.ok = Gizli ("ok");
		al.moneyYazi1 = Yazi ("moneyYazi1");
		al.moneyYazi2 = Yazi ("moneyYazi2");
		al.ses = Enumerable.Range (0, 7).Select (i => new AudioClip ()).ToArray ();
		// Three hidden destinations lie 80 units out along +x, -x and +z. Each is a trigger of
		// radius 3 tagged "hedef", with its index in its name.
		al.hedef = new[] { new Vector3 (80, 0, 0), new Vector3 (-80, 0, 0), new Vector3 (0, 0, 80) }.Select ((yer, i) => Tetik (Gizli ("hedef " + i), "hedef", yer, 3)).ToArray ();

		var kontrol = new GameObject ("musteriControl").AddComponent<musteriControl> ();
		// 87 hidden passengers are spread evenly on a circle of radius 40 around the origin,
		// 360/87 ≈ 4.14 degrees apart. For example, i = 0 sits at (0, 0, 40).
		kontrol.musteri = Enumerable.Range (0, 87).Select (i => Tetik (Gizli ("musteri " + i), "musteri", Quaternion.Euler (0, i * 360f / 87, 0) * new Vector3 (0, 0, 40), 2)).ToArray ();
		kontrol.maxMusteriSayisi = 5;
		// The array's length matches maxMusteriSayisi.
		kontrol.musteriKaydi = new int[5];

		var g = new GameObject ("geriSayim").AddComponent<geriSayim> ();
		g.gameObject.AddComponent<AudioSource> ();
		g.p = Yazi ("p");
		g.ses1 = new AudioClip ();
		g.ses2 = new AudioClip ();
		g.animasyonCamera = new GameObject ("animasyonCamera");
		g.animasyonCamera.AddComponent<CarCamAround> ().target = araba.transform;
		g.arabaCamera = Gizli ("arabaCamera");
		var motor = g.arabaCamera.AddComponent<MotorCamera> ();
		motor.target = araba.transform;
		// The mask selects only layer 8, while every object built here keeps the default layer 0.
		motor.lineOfSightMask = new LayerMask { value = 1 << 8 };
		g.musteriCamera = new GameObject ("musteriCamera");
		g.guiCamera = Gizli ("guiCamera");
		g.mapCamera = Gizli ("mapCamera");
		g.sureYazi = Yazi ("sureYazi");
		g.sureYazi2 = Yazi ("sureYazi2");
		g.OyunButtonlar = new GameObject ("OyunButtonlar");
		g.PauseButtonlar = Gizli ("PauseButtonlar");
		g.arabaSesler = new GameObject ("arabaSesler");
		g.ustBar = new GameObject ("ustBar");
		g.finalObje = Gizli ("finalObje");
		g.Son10Saniye = Gizli ("Son10Saniye");
		g.loading = Gizli ("loading");
		g.finalMoney = Yazi ("finalMoney");
		g.finalMoneyBest = Yazi ("finalMoneyBest");

		new GameObject ("harita isareti").AddComponent<navigation> ().hedef = araba;

		var yolcu = Yerlestir (new GameObject ("yuruyen musteri"), null, new Vector3 (6, 0, 0.3f));
		yolcu.AddComponent<Animator> ();
		yolcu.AddComponent<AudioSource> ();
		yolcu.AddComponent<arabayaBin> ().kapiSes = new AudioClip ();

		var yaya = Tetik (new GameObject ("yaya"), "Untagged", new Vector3 (-30, 0, 30), 1);
		var oldur = yaya.AddComponent<musteriOldur> ();
		oldur.musteri = yaya;
		// The object starts 1000 units below the ground.
		oldur.kan = Yerlestir (new GameObject ("kan"), null, new Vector3 (0, -1000, 0));
	}

	/// <summary>
	/// An inactive object gets no Start or Update calls, and its colliders take no part in triggers
	/// or raycasts.
	/// </summary>
	static GameObject Gizli (string ad)
	{
		var obje = new GameObject (ad);
		obje.SetActive (false);
		return obje;
	}

	static TextMesh Yazi (string ad) => new GameObject (ad).AddComponent<TextMesh> ();

	static GameObject Yerlestir (GameObject obje, GameObject ust, Vector3 yer)
	{
		// Passing null for ust leaves the object with no parent.
		obje.transform.parent = ust?.transform;
		obje.transform.position = yer;
		return obje;
	}

	/// <summary>
	/// Makes the object a tagged trigger sphere of the given radius at a world position, with no
	/// parent.
	/// </summary>
	static GameObject Tetik (GameObject obje, string tag, Vector3 yer, float yaricap)
	{
		obje.tag = tag;
		var tetik = obje.AddComponent<SphereCollider> ();
		tetik.isTrigger = true;
		tetik.radius = yaricap;
		return Yerlestir (obje, null, yer);
	}
}
