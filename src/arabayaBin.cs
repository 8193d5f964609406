/*
 * Moves this customer object around a car toward its door, then opens the door and removes itself.
 * Each frame it measures the distance to one of six sensor objects under the car, chooses a target
 * sensor from the stored distances and slides toward it. When it gets within 0.04 units of the
 * first sensor, it plays a sound, switches its own and the door's animator states, and schedules
 * Kapat six seconds later. Kapat closes the door, enables kapiKapat and disables musteriOnay on
 * the car, then destroys this object.
 */
using UnityEngine;
		
public class arabayaBin : MonoBehaviour {

	public GameObject araba;
	
	/// <summary>
	/// Holds the latest distance to each sensor, with indexes matching aracSensor.
	/// </summary>
	public float[] mesafe = new float[6];
	public GameObject[] aracSensor = new GameObject[6];
	public int sayi;
	public GameObject hedef;

	public GameObject kapi, kapiKulbu;

	private Animator kapi_anim;
	
	private Animator musteri_anim;
	
	public AudioClip kapiSes;
	

	/// <summary>
	/// Keeps the arrival actions from firing again on every frame while this object stays near the
	/// door; it is cleared once it moves away.
	/// </summary>
	public bool kilitlen = false;


	void Start () 
	{
		araba = GameObject.Find ("araba ve kameralar/Sport Coupe");
		
		aracSensor[0] = GameObject.Find ("araba ve kameralar/Sport Coupe/1 kapi");
		aracSensor[1] = GameObject.Find ("araba ve kameralar/Sport Coupe/2 on");
		aracSensor[2] = GameObject.Find ("araba ve kameralar/Sport Coupe/2 arka");
		aracSensor[3] = GameObject.Find ("araba ve kameralar/Sport Coupe/3 on");
		aracSensor[4] = GameObject.Find ("araba ve kameralar/Sport Coupe/3 arka");
		aracSensor[5] = GameObject.Find ("araba ve kameralar/Sport Coupe/4 surucu kapisi");
		
		kapi = GameObject.Find ("araba ve kameralar/Sport Coupe/kapi");
		kapiKulbu = GameObject.Find ("araba ve kameralar/Sport Coupe/kapiKulbu");
		kapi_anim = kapi.GetComponent<Animator>();
		
		musteri_anim = gameObject.GetComponent<Animator>();
		
		musteri_anim.SetInteger ("anim_musteri",1);
	}
	
	void Update () 
	{
		// Only one distance is refreshed per frame, in turn, so choices use values up to five
		// frames old. For example, when sayi is 5 it measures sensor 5, rises to 6 and is reset to
		// 0.
		mesafe[sayi] = Vector3.Distance (transform.position, aracSensor[sayi].transform.position);
		
		if (sayi<6)
		{
			sayi++;
		}
		
		if (sayi==6)
		{
			sayi=0;
		}
		
		if (mesafe[0] < 0.04f)
		{
			if (!kilitlen)
			{
				audio.PlayOneShot(kapiSes);
				musteri_anim.SetInteger ("anim_musteri",2);
					
				kapi_anim.SetBool ("kapiAc",true);
				
				Invoke ("Kapat",6);
				kilitlen = true;
			}
			
			transform.LookAt (kapiKulbu.transform.position);
		}
		
		else 
		{
			kilitlen = false;
			
			// A nearest sensor of 0, 1 or 2 targets sensor 0 at double speed, nearest 3 targets
			// sensor 1, and nearest 4 targets sensor 2. Ties match no strict comparison and fall
			// through to later branches.
			if (mesafe[0] < mesafe[1] && mesafe[0] < mesafe[2] && mesafe[0] < mesafe[3] && mesafe[0] < mesafe[4] && mesafe[0] < mesafe[5])
			{
				hedef = aracSensor[0];
				// Time.deltaTime*2 at 60 fps gives t≈0.033, so each frame covers about 3% of the
				// remaining arc.
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime*2);
			}
			
			else if (mesafe[1] < mesafe[0] && mesafe[1] < mesafe[2] && mesafe[1] < mesafe[3] && mesafe[1] < mesafe[4] && mesafe[1] < mesafe[5])
			{
				hedef = aracSensor[0];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime*2);
			}
			
			else if (mesafe[2] < mesafe[0] && mesafe[2] < mesafe[1] && mesafe[2] < mesafe[3] && mesafe[2] < mesafe[4] && mesafe[2] < mesafe[5])
			{
				hedef = aracSensor[0];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime*2);
			}
			
			else if (mesafe[3] < mesafe[0] && mesafe[3] < mesafe[1] && mesafe[3] < mesafe[2] && mesafe[3] < mesafe[4] && mesafe[3] < mesafe[5])
			{
				hedef = aracSensor[1];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime);
			}
			
			else if (mesafe[4] < mesafe[0] && mesafe[4] < mesafe[1] && mesafe[4] < mesafe[2] && mesafe[4] < mesafe[3] && mesafe[4] < mesafe[5])
			{
				hedef = aracSensor[2];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime);
			}
			
			else if (mesafe[4] < mesafe[0] && mesafe[4] < mesafe[1] && mesafe[4] < mesafe[2] && mesafe[4] < mesafe[3] && mesafe[5] < mesafe[4])
			{
				hedef = aracSensor[4];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime);
			}
			
			else
			{
				hedef = aracSensor[3];
				transform.position = Vector3.Slerp(transform.position, hedef.transform.position, Time.deltaTime);
			}
			
			transform.LookAt (hedef.transform.position);
		} //else
	} //update
	
	/// <summary>
	/// Called by name through Invoke six seconds after arrival.
	/// </summary>
	void Kapat ()
	{
		kapi_anim.SetBool ("kapiAc",false);
		
		araba.gameObject.GetComponent<kapiKapat>().enabled = true;
		araba.gameObject.GetComponent<musteriOnay>().enabled = false;
		
		Destroy (this.gameObject);
	}
}
