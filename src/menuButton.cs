/*
 * Runs the main menu. Start reads saved scores from PlayerPrefs into the text fields. level1 and
 * level2 store the scene name and swap the main buttons for that level's panel. Update handles
 * Escape to go back and a click that raycasts onto a collider tagged 'Start', which loads the
 * stored scene.
 */
using System;
using UnityEngine;

[Serializable]
public class menuButton : MonoBehaviour
{
        /// <summary>
        /// Scene to load when the Start object is clicked, set by level1 or level2.
        /// </summary>
        public string sahne;
        public GameObject anaButtonlar;
        public GameObject ustButtonlar;
        /// <summary>
        /// Index 0 is the sahne1 panel and index 1 the sahne2 panel, so the array needs at least
        /// two entries.
        /// </summary>
        public GameObject[] levelMenu;
        public RaycastHit hit;
        public GameObject loading;
        public TextMesh HS1;
        public TextMesh BD1;
        public TextMesh BM1;
        public TextMesh HS2;
        public TextMesh BD2;
        public TextMesh BM2;

        public virtual void like()
        {
            Application.OpenURL("https://www.facebook.com/pages/sample-page/000000000000000");
        }

        public virtual void rate()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.taxi.SampleGames");
        }

        public virtual void moreGames()
        {
            Application.OpenURL("https://itunes.apple.com/tr/artist/sample-developer/id000000000");
        }

        public virtual void quit()
        {
            Application.Quit();
        }

        public virtual void level1()
        {
            sahne = "sahne1";
            anaButtonlar.SetActive(false);
            levelMenu[(int) 0].SetActive(true);
        }

        public virtual void level2()
        {
            sahne = "sahne2";
            anaButtonlar.SetActive(false);
            levelMenu[(int) 1].SetActive(true);
        }

        public virtual void Start()
        {
            // Missing keys read as 0. The bm keys are the ones geriSayim writes, so BM1 and BM2
            // show each scene's best money rounded to a whole number.
            HS1.text = (PlayerPrefs.GetFloat("hs1")).ToString();
            BD1.text = (PlayerPrefs.GetFloat("bd1")).ToString();
            BM1.text = string.Format("{0:0.}", PlayerPrefs.GetFloat("bm1"));
            HS2.text = (PlayerPrefs.GetFloat("hs2")).ToString();
            BD2.text = (PlayerPrefs.GetFloat("bd2")).ToString();
            BM2.text = string.Format("{0:0.}", PlayerPrefs.GetFloat("bm2"));
        }

        public virtual void Update()
        {
            // GetKey stays true every frame while the key is held, so this layout is reapplied on
            // each of those frames.
            if (Input.GetKey(KeyCode.Escape))
            {
                levelMenu[(int) 0].SetActive(false);
                levelMenu[(int) 1].SetActive(false);
                ustButtonlar.SetActive(true);
                anaButtonlar.SetActive(true);
            }
            if (Input.GetButtonDown("Fire1"))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Casts from the main camera through the pointer position. Only a hit on a
                // collider tagged 'Start' loads the stored scene.
                if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.tag == "Start")
                {
                    Application.LoadLevel(sahne);
                    loading.SetActive(true);
                    levelMenu[(int) 0].SetActive(false);
                    levelMenu[(int) 1].SetActive(false);
                    ustButtonlar.SetActive(false);
                }
            }
        }

}
