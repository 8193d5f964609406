/*
 * Drives the first scene through the stepping engine and checks the city side of play: the
 * passenger pool and pickup flags, fares, the walking passenger and the car door, pedestrians,
 * righting an overturned car, both cameras and the map marker. Each test gets a reset engine and
 * registered scenes from Sahne, opens sahne1 with Ac, then moves the car or sets static flags and
 * advances time with Engine.Frame and Engine.Run before asserting. Static fields such as
 * musteriAl.musteriAlindi, musteriControl.musteriYarat and musteriAl.money link components, so
 * tests set them directly to steer the scripts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SehirTestleri : Sahne
{
	[Fact]
	public void PassengersWaitUpToTheMaximumLeaveWhileOneIsAboardAndComeBackAfterADelivery ()
	{
		Ac ("sahne1");
		var kontrol = Bul<musteriControl> ();
		// 0.2 s is twelve frames at the 60 frames per second the helpers assume, enough for the
		// pool to fill to five.
		Engine.Run (0.2f);
		Assert.Equal (5, kontrol.musteriSayisi);
		Assert.InRange (kontrol.musteri.Count (m => m.activeSelf), 1, 5);

		// Stands in for the car's pickup, which sets the flag that musteriControl reads.
		Bul<musteriAl> ().enabled = false;
		musteriAl.musteriAlindi = true;
		// One frame with the flag set removes one passenger, so 5 becomes 4, and within 0.2 s the
		// count drains to 0 with every passenger hidden.
		Engine.Frame ();
		Assert.Equal (4, kontrol.musteriSayisi);
		Engine.Run (0.2f);
		Assert.Equal (0, kontrol.musteriSayisi);
		Assert.DoesNotContain (kontrol.musteri, m => m.activeSelf);

		// Clearing the flag alone does not refill the pool; it stays at 0 until musteriYarat is
		// raised.
		musteriAl.musteriAlindi = false;
		Engine.Run (0.2f);
		Assert.Equal (0, kontrol.musteriSayisi);
		musteriControl.musteriYarat = true;
		Engine.Run (0.2f);
		Assert.Equal (5, kontrol.musteriSayisi);
	}

	[Fact]
	public void APassengerTakenAfterTwoSecondsIsPaidTheDistanceAtTheDestination ()
	{
		Ac ("sahne1");
		var kontrol = Bul<musteriControl> ();
		var al = Bul<musteriAl> ();
		// Pickup timer trace: 1.5 s beside the passenger does not pick up, and one frame away
		// restarts the wait, so a further 2.5 s still does not, while 0.6 s more does.
		Engine.Run (0.2f);
		var yolcu = kontrol.musteri.First (m => m.activeSelf).transform.position;
		Araba.position = yolcu;
		Engine.Run (1.5f);
		Assert.False (musteriAl.musteriAlindi);
		Araba.position = Vector3.zero;
		Engine.Frame ();
		Araba.position = yolcu;
		Engine.Run (2.5f);
		Assert.False (musteriAl.musteriAlindi);
		Engine.Run (0.6f);

		Assert.True (musteriAl.musteriAlindi);
		// Once aboard, the chosen destination hedef[b] is shown with the arrow and the head, and
		// the fare mesafe is the straight-line distance from the pickup spot to it.
		Assert.Same (al.hedef[al.b].transform, al.hedefTrans);
		Assert.True (al.hedef[al.b].activeSelf && al.ok.activeSelf && al.musteriKafa.activeSelf);
		Assert.Equal (Vector3.Distance (yolcu, al.hedefTrans.position), al.mesafe, 3);
		Assert.DoesNotContain (kontrol.musteri, m => m.activeSelf);
		var ok = al.ok.transform;
		// The arrow's forward vector must lie within 0.01 of the unit direction to the
		// destination.
		Assert.InRange (Vector3.Distance (ok.rotation * Vector3.forward, (al.hedefTrans.position - ok.position).normalized), 0, 0.01f);

		// Parking on the destination for 2.1 s delivers; money equals the fare since this is the
		// first delivery, and both texts show it rounded by format "0.", so 12.6 shows as 13.
		Araba.position = al.hedefTrans.position;
		Engine.Run (2.1f);
		Assert.False (musteriAl.musteriAlindi);
		Assert.Equal (al.mesafe, musteriAl.money);
		Assert.Equal ($"{al.mesafe:0.}", al.moneyYazi1.text);
		Assert.Equal (al.moneyYazi1.text, al.moneyYazi2.text);
		Assert.False (al.hedef[al.b].activeSelf || al.ok.activeSelf);
		Assert.True (al.musteriKafa.activeSelf);
		// The head stays shown one more second after delivery, then the pool is back at five.
		Engine.Run (1);
		Assert.False (al.musteriKafa.activeSelf);
		Assert.Equal (5, kontrol.musteriSayisi);
	}

	[Fact]
	public void AWalkerGoesRoundTheCarToTheDoorBoardsAndIsGoneSixSecondsLater ()
	{
		Ac ("sahne1");
		var yolcu = GameObject.Find ("yuruyen musteri");
		var animasyon = yolcu.GetComponent<Animator> ();
		var kapi = GameObject.Find ("araba ve kameralar/Sport Coupe/kapi").GetComponent<Animator> ();
		Assert.Equal (1, animasyon.GetInteger ("anim_musteri"));
		// The loop steps at most 1200 frames, 20 s, waiting for the door's kapiAc parameter, so a
		// walker that never arrives fails the next assert instead of hanging.
		yolcu.transform.position = new Vector3 (0, 0, -8);
		for (int i = 0; i < 1200 && !kapi.GetBool ("kapiAc"); i++) Engine.Frame ();

		Assert.True (kapi.GetBool ("kapiAc"));
		Assert.Equal (2, animasyon.GetInteger ("anim_musteri"));
		// Assert.True on a GameObject uses Unity's implicit bool, which turns false once the
		// object is destroyed; the walker survives 5.9 s and is gone by 6.1 s.
		Engine.Run (5.9f);
		Assert.True (yolcu);
		Engine.Run (0.2f);
		Assert.False (kapi.GetBool ("kapiAc"));
		Assert.True (Araba.gameObject.GetComponent<kapiKapat> ().enabled);
		Assert.False (Araba.gameObject.GetComponent<musteriOnay> ().enabled);
		Assert.False (yolcu);
	}

	[Fact]
	public void OnlyThePlayerRunsOverAPedestrianLeavingBloodThere ()
	{
		Ac ("sahne1");
		var yaya = GameObject.Find ("yaya");
		// A plain collider at the pedestrian's spot shows other bodies leave it standing and spawn
		// no blood.
		var top = new GameObject ("top");
		top.AddComponent<SphereCollider> ();
		top.transform.position = yaya.transform.position;
		Engine.Frame ();
		Assert.True (yaya.activeSelf);
		Assert.Null (GameObject.Find ("kan(Clone)"));

		Araba.position = yaya.transform.position;
		Engine.Frame ();
		Assert.False (yaya.activeSelf);
		Assert.Equal (yaya.transform.position, GameObject.Find ("kan(Clone)").transform.position);
	}

	[Fact]
	public void TheCarIsRightedAfterFiveSecondsOfGroundContactEachTime ()
	{
		Ac ("sahne1");
		// A trigger tagged zemin acts as the ground; moving it to y -10 at the end of each round
		// ends the contact.
		var zemin = new GameObject ("zemin") { tag = "zemin" };
		var tetik = zemin.AddComponent<SphereCollider> ();
		tetik.isTrigger = true;
		tetik.radius = 1;
		for (int devrilme = 0; devrilme < 2; devrilme++)
		{
			// Upside down, the car is still tilted after 4.8 s and upright by 5.1 s; an absolute w
			// near 1 means identity rotation, so the yaw is dropped too. Setting yaw 30 afterwards
			// and seeing it kept shows the car is not forced upright every frame, and the second
			// pass shows the timer starts again.
			Araba.eulerAngles = new Vector3 (0, 30, 180);
			zemin.transform.position = new Vector3 (0, -1.5f, 0);
			Engine.Run (4.8f);
			Assert.NotEqual (1, Math.Abs (Araba.rotation.w), 3);
			Engine.Run (0.3f);
			Assert.Equal (1, Math.Abs (Araba.rotation.w), 3);
			Araba.eulerAngles = new Vector3 (0, 30, 0);
			Engine.Frame ();
			Assert.Equal (30, Araba.eulerAngles.y, 1);
			zemin.transform.position = new Vector3 (0, -10, 0);
			Engine.Frame ();
		}
	}

	[Fact]
	public void TheIntroCameraOrbitsTheCarLookingAtItAndWaitsWithoutATarget ()
	{
		Ac ("sahne1");
		var kamera = Bul<CarCamAround> ();
		Engine.Run (3);
		// Expected orbit point: angle (-45 - rot × 20) degrees, 4 back along (sin, 0, cos) and 1.5
		// up; with rot 0 that is the car plus (2.83, 1.5, -2.83). The 0.3 tolerance leaves room
		// for the camera's easing.
		float aci = (float) ((-45 - kamera.rot * 20) * Math.PI / 180);
		var istenen = Araba.position - new Vector3 ((float) Math.Sin (aci), 0, (float) Math.Cos (aci)) * 4 + new Vector3 (0, 1.5f, 0);
		Assert.InRange (Vector3.Distance (kamera.transform.position, istenen), 0, 0.3f);
		var bakis = kamera.transform.rotation * Vector3.forward;
		Assert.InRange (Vector3.Distance (bakis, (Araba.position - kamera.transform.position).normalized), 0, 0.01f);

		// Without a target the camera holds its position exactly.
		kamera.target = null;
		var yer = kamera.transform.position;
		Engine.Run (1);
		Assert.Equal (yer, kamera.transform.position);
	}

	[Fact]
	public void TheChaseCameraStaysBehindFurtherWithSpeedAndInFrontOfABlocker ()
	{
		Ac ("sahne1");
		var kamera = Bul<geriSayim> ().arabaCamera.transform;
		kamera.gameObject.SetActive (true);
		Engine.Run (1);
		// The pivot is 5 above the car; at rest the camera sits 4 from it, behind in z.
		var pivot = Araba.position + new Vector3 (0, 5, 0);
		Assert.Equal (4, Vector3.Distance (kamera.position, pivot), 3);
		Assert.True (kamera.position.z < -3);

		// 0.5 per frame at 60 frames per second is 30 units/s, matching hiz of 30 × 3.6 = 108, and
		// the distance grows to 4.72.
		for (int i = 0; i < 60; i++, Engine.Frame ()) Araba.position = Araba.position + new Vector3 (0, 0, 0.5f);
		pivot = Araba.position + new Vector3 (0, 5, 0);
		Assert.Equal (108, CarControl.hiz, 1);
		Assert.Equal (4.72f, Vector3.Distance (kamera.position, pivot), 2);

		// Turned to yaw 90, the camera settles on -x behind the car; a layer-8 collider 2 from the
		// pivot toward the camera then pulls it in to 1.5.
		Araba.eulerAngles = new Vector3 (0, 90, 0);
		Engine.Run (3);
		Assert.True (kamera.position.x < Araba.position.x - 3);
		var engel = new GameObject ("engel") { layer = 8 };
		engel.AddComponent<SphereCollider> ();
		engel.transform.position = pivot + (kamera.position - pivot).normalized * 2;
		Engine.Frame ();
		Assert.Equal (1.5f, Vector3.Distance (kamera.position, pivot), 2);
	}

	[Fact]
	public void TheMapMarkerFollowsTheCarAtAFixedHeightWithItsHeading ()
	{
		Ac ("sahne1");
		// The marker takes the car's x and z at a fixed height, and keeps only the yaw, dropping
		// pitch and roll.
		Araba.position = new Vector3 (12, 3, -7);
		Araba.eulerAngles = new Vector3 (10, 75, 5);
		Engine.Frame ();
		var isaret = GameObject.Find ("harita isareti").transform;
		Assert.Equal (new Vector3 (12, -3996.617f, -7), isaret.position);
		Assert.Equal (75, isaret.eulerAngles.y, 2);
		Assert.Equal (0, isaret.eulerAngles.x, 2);
		Assert.Equal (0, isaret.eulerAngles.z, 2);
	}
}
