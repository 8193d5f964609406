/*
 * Lets the taxi pick up and deliver passengers through triggers. Staying sure seconds in a
 * 'musteri' trigger takes a passenger aboard, picks a random destination and points the ok arrow
 * at it. Staying sure seconds in a 'hedef' trigger pays the straight-line distance as the fare.
 * The static flags musteriAlindi and money are shared with musteriControl and geriSayim. One sure
 * timer serves both pickup and delivery.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class musteriAl : MonoBehaviour
{
        /// <summary>
        /// Seconds of trigger contact still needed. It starts at 2, goes back to 2 after each
        /// pickup or delivery, and to 3 whenever contact ends early.
        /// </summary>
        public float sure;
        public GameObject musteriKafa;
        public Texture[] kafaTexture;
        public GameObject ok;
        public GameObject[] hedef;
        public Transform hedefTrans;
        public bool mesafeOlc;
        public float mesafe;
        public float time;
        /// <summary>
        /// True while a passenger is aboard. musteriControl reads it to switch from spawning
        /// waiting passengers to clearing them.
        /// </summary>
        [NonSerialized]
        public static bool musteriAlindi;
        public TextMesh timeYazi1;
        public TextMesh timeYazi2;
        /// <summary>
        /// Fare total for the round. It is static so geriSayim.Finish can read it.
        /// </summary>
        [NonSerialized]
        public static float money;
        public TextMesh moneyYazi1;
        public TextMesh moneyYazi2;
        public GameObject paraPrefab;
        public GameObject aracMusteri;
        public int a;
        public int b;
        public int e;
        public AudioClip[] ciglik;
        public AudioClip[] ses;
        public GameObject[] yuruyenMusteri;
        public GameObject[] arabaIciKizlar;
        public GameObject bekleyenMusteri;
        public bool musterAc;
        public GameObject icObjePos;
        public bool sk;
        public Animator korku;
        public float saniye;
        public bool kontrol;
        public bool seskontrol;
        public int musNo;
        public musteriAl()
        {
            sure = (float) 2;
            saniye = (float) 5;
        }

        public virtual void Start()
        {
            // Static fields outlive scene loads, so they are reset here, or Retry would carry over
            // the last round's money and passenger.
            money = (int) 0;
            musteriAlindi = false;
        }

        public virtual IEnumerator sesCal()
        {
            yield return  new WaitForSeconds((float) 1.5);
            // The int overload of Random.Range excludes the max, so this picks ses[4], ses[5] or
            // ses[6]. ses needs at least seven clips.
            int rndm2 = UnityEngine.Random.Range(4, 7);
            audio.PlayOneShot(ses[rndm2]);
            yield return  new WaitForSeconds((float) 1.5);
            sk = false;
        }

        public virtual void Update()
        {
            if (musteriAlindi)
            {
                ok.transform.LookAt(hedefTrans.position);
            }
        }

        /// <summary>
        /// sure seconds in a waiting passenger's trigger take them aboard and draw a destination;
        /// sure seconds in that destination's trigger deliver them, paying the distance as the fare.
        /// </summary>
        public virtual void OnTriggerStay(Collider nesne)
        {
            if (nesne.gameObject.tag == "musteri" && !musteriAlindi)
            {
                sure -= Time.deltaTime;
                if ((sure < 0))
                {
                    musteriAlindi = true;
                    // b is kept so that delivery switches off the same destination.
                    b = UnityEngine.Random.Range(0, hedef.Length);
                    hedef[b].SetActive(true);
                    hedefTrans = hedef[b].transform;
                    // Straight-line distance from the pickup point to the destination. A
                    // destination 350 units away pays 350 on delivery, whatever route is driven.
                    mesafe = Vector3.Distance(transform.position, hedefTrans.position);
                    ok.SetActive(true);
                    musteriKafa.SetActive(true);
                    sk = true;
                    StartCoroutine_Auto(sesCal());
                    sure = (float) 2;
                }
            }
            if (nesne.gameObject.tag == "hedef" && musteriAlindi)
            {
                sure -= Time.deltaTime;
                if ((sure < 0))
                {
                    money += mesafe;
                    moneyYazi1.text = string.Format("{0:0.}", money);
                    moneyYazi2.text = string.Format("{0:0.}", money);
                    musteriAlindi = false;
                    // Tells musteriControl to spawn a new set of waiting passengers.
                    musteriControl.musteriYarat = true;
                    hedef[b].SetActive(false);
                    ok.SetActive(false);
                    StartCoroutine_Auto(kafaKapat());
                    sure = (float) 2;
                }
            }
        }

        public virtual void OnTriggerExit(Collider nesne)
        {
            if (nesne.gameObject.tag == "hedef" || nesne.gameObject.tag == "musteri")
            {
                // Leaving a trigger early restarts the wait at 3 seconds, a second longer than the
                // wait after a success.
                sure = (float) 3;
                seskontrol = false;
            }
            if (nesne.gameObject.tag == "zemin")
            {
                saniye = (float) 5;
            }
        }

        public virtual IEnumerator kafaKapat()
        {
            yield return  new WaitForSeconds((float) 1);
            musteriKafa.gameObject.SetActive(false);
        }

}
