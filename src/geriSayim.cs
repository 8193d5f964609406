/*
 * Runs one timed round for a scene. Start picks the best-money key from the scene name and, unless
 * geriSayimButton acts first, starts the 3-2-1 countdown after 23 seconds. Once animasyonBitir is
 * set, Update counts sure down from 120, and at zero Finish records the best money and shows the
 * final panel. Pause and Resume switch the play interface off and on through Time.timeScale.
 * MainMenu and Retry set timeScale back to 1 and load a scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class geriSayim : MonoBehaviour
{
        public TextMesh p;
        public AudioClip ses1;
        public AudioClip ses2;
        /// <summary>
        /// Set once the intro ends, either by the 23-second wait in Start or by geriSayimButton. It
        /// gates the round timer in Update and picks the countdown branch in Resume.
        /// </summary>
        public bool animasyonBitir;
        public GameObject animasyonCamera;
        public GameObject arabaCamera;
        public GameObject musteriCamera;
        public GameObject guiCamera;
        public GameObject mapCamera;
        /// <summary>
        /// Round seconds left, 120 at the start. Once it reaches 0 it is held at 0.
        /// </summary>
        public float sure;
        public TextMesh sureYazi;
        public TextMesh sureYazi2;
        public GameObject OyunButtonlar;
        public GameObject PauseButtonlar;
        public GameObject arabaSesler;
        public GameObject ustBar;
        public GameObject finalObje;
        public GameObject Son10Saniye;
        public GameObject loading;
        public bool reklamAc;
        public bool tusBasildi;
        /// <summary>
        /// PlayerPrefs key for this scene's best money, 'bm1' or 'bm2', matching the keys the menu
        /// reads. Any other scene name leaves it null.
        /// </summary>
        public string bm;
        public TextMesh finalMoney;
        public TextMesh finalMoneyBest;
        public geriSayim()
        {
            sure = (float) 120;
            reklamAc = true;
        }

        public virtual IEnumerator Finish()
        {
            // PlayerPrefs.GetFloat returns 0 for a missing key, so the first finished round with
            // positive money sets the record.
            if ((musteriAl.money) > (PlayerPrefs.GetFloat(bm)))
            {
                PlayerPrefs.SetFloat(bm, musteriAl.money);
            }
            // The format shows money as a whole number, so 57.6 becomes 58.
            finalMoney.text = string.Format("{0:0.}", musteriAl.money);
            finalMoneyBest.text = string.Format("{0:0.}", PlayerPrefs.GetFloat(bm));
            // Half speed for 0.3 seconds of scaled time, about 0.6 real seconds, before the final
            // panel appears.
            Time.timeScale = (float) 0.5;
            yield return  new WaitForSeconds((float) 0.3);
            Time.timeScale = (float) 1;
            guiCamera.SetActive(false);
            mapCamera.SetActive(false);
            musteriCamera.SetActive(false);
            OyunButtonlar.SetActive(false);
            PauseButtonlar.SetActive(false);
            arabaSesler.SetActive(false);
            finalObje.SetActive(true);
            AdMob.displayInterstital();
        }

        /// <summary>
        /// Counts the round down once the intro is over; at zero Finish starts once, and reklamAc
        /// going false marks that the end-of-round ad has come.
        /// </summary>
        public virtual void Update()
        {
            if (animasyonBitir && reklamAc)
            {
                sure -= Time.deltaTime;
                if ((sure <= 0))
                {
                    sure = (float) 0;
                    reklamAc = false;
                    StartCoroutine_Auto(Finish());
                }
                sureYazi.text = string.Format("{0:0.}", sure);
                sureYazi2.text = string.Format("{0:0.}", sure);
                if ((sure < 10))
                {
                    Son10Saniye.SetActive(true);
                }
            }
        }

        public virtual IEnumerator Start()
        {
            if ((Application.loadedLevelName) == "sahne1")
            {
                bm = "bm1";
            }
            if ((Application.loadedLevelName) == "sahne2")
            {
                bm = "bm2";
            }
            AdMob.destroyBanner();
            Time.timeScale = (float) 1;
            // WaitForSeconds uses scaled time and timeScale was just set to 1, so this is 23 game
            // seconds. The animasyonBitir check stops a second countdown if geriSayimButton
            // already started one.
            yield return  new WaitForSeconds((float) 23);
            if (!animasyonBitir)
            {
                StartCoroutine_Auto(geriSayimBaslat());
                animasyonBitir = true;
            }
        }

        public virtual void geriSayimButton()
        {
            animasyonBitir = true;
            StartCoroutine_Auto(geriSayimBaslat());
        }

        public virtual IEnumerator geriSayimBaslat()
        {
            // At timeScale 0.1 each WaitForSeconds(0.1) below lasts about one real second. So 3,
            // 2, 1 and GO tick at real-time pace while the game barely moves.
            Time.timeScale = (float) 0.1;
            animasyonCamera.gameObject.SetActive(false);
            arabaCamera.gameObject.SetActive(true);
            guiCamera.SetActive(true);
            mapCamera.SetActive(true);
            p.text = System.String.Empty;
            yield return  new WaitForSeconds((float) 0.1);
            p.text = "3";
            audio.PlayOneShot(ses2);
            yield return  new WaitForSeconds((float) 0.1);
            p.text = "2";
            audio.PlayOneShot(ses2);
            yield return  new WaitForSeconds((float) 0.1);
            p.text = "1";
            audio.PlayOneShot(ses2);
            yield return  new WaitForSeconds((float) 0.1);
            p.text = "GO";
            audio.PlayOneShot(ses1);
            // Full speed from GO onward. The last one-second wait only clears the GO text.
            Time.timeScale = (float) 1;
            yield return  new WaitForSeconds((float) 1);
            p.text = System.String.Empty;
            // Keeps the screen on during play.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        public virtual void Pause()
        {
            musteriCamera.SetActive(false);
            OyunButtonlar.SetActive(false);
            PauseButtonlar.SetActive(true);
            guiCamera.SetActive(false);
            mapCamera.SetActive(false);
            arabaSesler.SetActive(false);
            // With timeScale at 0, Time.deltaTime is 0 and scaled waits stop. Update's timer and
            // running countdowns freeze until Resume changes it.
            Time.timeScale = (float) 0;
        }

        public virtual IEnumerator Resume()
        {
            // After the intro, play resumes through a short slowed countdown; otherwise the
            // interface returns at normal speed with no countdown.
            if (animasyonBitir)
            {
                Time.timeScale = (float) 0.1;
                arabaSesler.SetActive(true);
                OyunButtonlar.SetActive(true);
                guiCamera.SetActive(true);
                mapCamera.SetActive(true);
                PauseButtonlar.SetActive(false);
                p.text = "3";
                audio.PlayOneShot(ses2);
                yield return  new WaitForSeconds((float) 0.1);
                p.text = "2";
                audio.PlayOneShot(ses2);
                yield return  new WaitForSeconds((float) 0.1);
                p.text = "1";
                audio.PlayOneShot(ses2);
                yield return  new WaitForSeconds((float) 0.1);
                p.text = "go";
                audio.PlayOneShot(ses2);
                Time.timeScale = (float) 1;
                yield return  new WaitForSeconds((float) 1);
                p.text = System.String.Empty;
            }
            else
            {
                arabaSesler.SetActive(true);
                OyunButtonlar.SetActive(true);
                guiCamera.SetActive(true);
                mapCamera.SetActive(true);
                PauseButtonlar.SetActive(false);
                Time.timeScale = (float) 1;
            }
        }

        public virtual void MainMenu()
        {
            // Time.timeScale carries over scene loads, so it is set back to 1 first, or a paused
            // game would open frozen.
            Time.timeScale = (float) 1;
            finalObje.SetActive(false);
            arabaSesler.SetActive(false);
            OyunButtonlar.SetActive(false);
            guiCamera.SetActive(false);
            mapCamera.SetActive(false);
            PauseButtonlar.SetActive(false);
            loading.SetActive(true);
            Application.LoadLevel("lobby");
        }

        public virtual void Retry()
        {
            Time.timeScale = (float) 1;
            finalObje.SetActive(false);
            arabaSesler.SetActive(false);
            OyunButtonlar.SetActive(false);
            guiCamera.SetActive(false);
            mapCamera.SetActive(false);
            PauseButtonlar.SetActive(false);
            loading.SetActive(true);
            // Reloads the current scene by index, so a new geriSayim starts with sure at 120.
            Application.LoadLevel(Application.loadedLevel);
        }
}
