/*
 * Rights the car if this trigger keeps touching a 'zemin' collider for 5 seconds in a row. The
 * reset clears the car's tilt and heading.
 */
using System;
using UnityEngine;

[Serializable]
public class aracDuzelt : MonoBehaviour
{
        /// <summary>
        /// Seconds of ground contact left before the reset. Each 'zemin' collider in contact
        /// subtracts on its own, so two overlapping colliders make it run out twice as fast.
        /// </summary>
        public float saniye;
        public GameObject araba;
        public aracDuzelt()
        {
            saniye = (float) 5;
        }

        public virtual void OnTriggerStay(Collider nesne)
        {
            // After each reset the full 5 seconds start again, and OnTriggerExit restores them
            // when contact ends.
            if (nesne.gameObject.tag == "zemin")
            {
                    saniye -= Time.deltaTime;
                    if ((saniye < 0))
                    {
                        // Zeroing x, y and z of the quaternion leaves only w, which stands for no
                        // rotation. The car ends up upright and facing the world forward axis.
                        Quaternion rotationX = araba.gameObject.transform.rotation;
                        rotationX.x = 0;
                        araba.gameObject.transform.rotation = rotationX;
                        Quaternion rotationY = araba.gameObject.transform.rotation;
                        rotationY.y = 0;
                        araba.gameObject.transform.rotation = rotationY;
                        Quaternion rotationZ = araba.gameObject.transform.rotation;
                        rotationZ.z = 0;
                        araba.gameObject.transform.rotation = rotationZ;
                        saniye = (float) 5;
                    }
            }
        }

        public virtual void OnTriggerExit(Collider nesne)
        {
            if (nesne.gameObject.tag == "zemin")
            {
                saniye = (float) 5;
            }
        }

}
