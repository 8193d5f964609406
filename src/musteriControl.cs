/*
 * Fills and empties the pool of waiting passengers. While no passenger is aboard and musteriYarat
 * is set, it turns on one random passenger per frame and records its index in musteriKaydi, until
 * maxMusteriSayisi is reached. Once one is aboard, it turns the recorded ones off one per frame,
 * newest first.
 */
using System;
using UnityEngine;

[Serializable]
public class musteriControl : MonoBehaviour
{
        public GameObject[] musteri;
        public int maxMusteriSayisi;
        public int musteriSayisi;
        public int[] musteriKaydi;
        public int e;
        [NonSerialized]
        public static bool musteriYarat;
        public bool musterSil;

        public virtual void Start()
        {
            musteriYarat = true;
        }

        public virtual void LateUpdate()
        {
            if (musteriAl.musteriAlindi)
            {
                    if (musterSil)
                    {
                        if ((e) > (0))
                        {
                                // e points one past the last recorded index, so it is decremented
                                // before use.
                                e--;
                                musteriSayisi--;
                                musteri[musteriKaydi[e]].gameObject.SetActive(false);
                                musteriKaydi[e] = (int) 0;
                        }
                        else
                        {
                                musterSil = false;
                        }
                    }
            }
            else
            {
                    if (musteriYarat)
                    {
                        if ((musteriSayisi) < (maxMusteriSayisi))
                        {
                                // Picks from indices 0 to 86, so musteri needs at least 87
                                // entries. A repeated pick is recorded and counted twice.
                                int a = UnityEngine.Random.Range(0, 87);
                                musteri[a].gameObject.SetActive(true);
                                // musteriKaydi needs room for maxMusteriSayisi entries.
                                musteriKaydi[e] = a;
                                e++;
                                musteriSayisi++;
                        }
                        else
                        {
                                musteriYarat = false;
                                musterSil = true;
                        }
                    }
            }
        }

}
