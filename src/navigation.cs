using System;
using UnityEngine;

[Serializable]
public class navigation : MonoBehaviour
{
        public GameObject hedef;

        /// <summary>
        /// Keeps the marker over hedef in x and z at a fixed height, turning only to match hedef's
        /// heading.
        /// </summary>
        public virtual void Update()
        {
            {
                    float z = hedef.transform.position.z;
                    Vector3 positionZ = transform.position;
                    positionZ.z = z;
                    transform.position = (Vector3) positionZ;
            }
            {
                    float x = hedef.transform.position.x;
                    Vector3 positionX = transform.position;
                    positionX.x = x;
                    transform.position = (Vector3) positionX;
            }
            {
                    // Height is pinned to a fixed value whatever hedef's height.
                    float y = (float) (-3996.617);
                    Vector3 positionY = transform.position;
                    positionY.y = y;
                    transform.position = (Vector3) positionY;
            }
            {
                    int x2 = 0;
                    Quaternion rotationX = transform.rotation;
                    rotationX.x = (float) x2;
                    transform.rotation = (Quaternion) rotationX;
            }
            {
                    // With x and z zeroed the quaternion is a rotation about y only.
                    int z2 = 0;
                    Quaternion rotationZ = transform.rotation;
                    rotationZ.z = (float) z2;
                    transform.rotation = (Quaternion) rotationZ;
            }
            // Copies hedef's yaw; the zeroing above leaves pitch and roll near zero.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, hedef.transform.eulerAngles.y, transform.eulerAngles.z);
        }

}
