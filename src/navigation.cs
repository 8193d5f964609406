/*
 * Each frame copies the target's x and z position onto this object and pins y at a fixed height.
 * It also matches only the target's heading around the y axis.
 */
using System;
using UnityEngine;

[Serializable]
public class navigation : MonoBehaviour
{
        public GameObject hedef;

        public virtual void Update()
        {
            Vector3 positionZ = transform.position;
            positionZ.z = hedef.transform.position.z;
            transform.position = positionZ;
            Vector3 positionX = transform.position;
            positionX.x = hedef.transform.position.x;
            transform.position = positionX;
            Vector3 positionY = transform.position;
            positionY.y = -3996.617f;
            transform.position = positionY;
            Quaternion rotationX = transform.rotation;
            rotationX.x = 0;
            transform.rotation = rotationX;
            Quaternion rotationZ = transform.rotation;
            rotationZ.z = 0;
            transform.rotation = rotationZ;
            // Zeroing x and z and then setting euler y keeps only the heading, so the object turns
            // with the target but never tilts.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, hedef.transform.eulerAngles.y, transform.eulerAngles.z);
        }

}
