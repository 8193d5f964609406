using System;
using UnityEngine;

[Serializable]
public class aracDuzelt : MonoBehaviour
{
        public float saniye;
        public GameObject araba;
        public aracDuzelt()
        {
            // Seconds of continuous ground contact before the car is reset.
            saniye = (float) 5;
        }

        public virtual void OnTriggerStay(Collider nesne)
        {
            // After each reset the full 5 seconds start again, and OnTriggerExit restores them
            // when contact ends.
            if ((((Component) nesne).gameObject.tag) == "zemin")
            {
                    saniye -= (float) Time.deltaTime;
                    if ((saniye < 0))
                    {
                        {
                                int x = 0;
                                Quaternion rotationX = araba.gameObject.transform.rotation;
                                rotationX.x = (float) x;
                                araba.gameObject.transform.rotation = (Quaternion) rotationX;
                        }
                        {
                                int y = (int) 0;
                                Quaternion rotationY = araba.gameObject.transform.rotation;
                                rotationY.y = (float) y;
                                araba.gameObject.transform.rotation = (Quaternion) rotationY;
                        }
                        {
                                // With x, y and z all zero only w remains, which is the identity
                                // rotation, so heading is cleared along with pitch and roll.
                                int z = 0;
                                Quaternion rotationZ = araba.gameObject.transform.rotation;
                                rotationZ.z = (float) z;
                                araba.gameObject.transform.rotation = (Quaternion) rotationZ;
                        }
                        saniye = (float) 5;
                    }
            }
        }

        public virtual void OnTriggerExit(Collider nesne)
        {
            if ((((Component) nesne).gameObject.tag) == "zemin")
            {
                // Leaving the ground restores the full 5 seconds.
                saniye = (float) 5;
            }
        }

}
