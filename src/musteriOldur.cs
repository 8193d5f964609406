/*
 * When a collider tagged 'Player' enters, spawns the kan prefab at this object's position and
 * rotation and hides the musteri object.
 */
using System;
using UnityEngine;

[Serializable]
public class musteriOldur : MonoBehaviour
{
        public GameObject kan;
        public GameObject musteri;

        public virtual void OnTriggerEnter(Collider nesne)
        {
            if (nesne.gameObject.tag == "Player")
            {
                Instantiate(kan, transform.position, transform.rotation);
                musteri.gameObject.SetActive(false);
            }
        }

}
