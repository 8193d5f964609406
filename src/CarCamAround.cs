/*
 * Moves the camera in a slow circle around target and keeps it aimed there. rot grows by elapsed
 * seconds, and the orbit angle drops 20 degrees for each second. The camera sits 4 units from the
 * target and 1.5 units above it, and it eases toward that point every frame. It then turns to look
 * at the target's position.
 */
using System;
using UnityEngine;

[Serializable]
public class CarCamAround : MonoBehaviour
{
        public Transform target;
        private float distance;
        private float heightDamping;
        private float rotationDamping;
        private Vector3 lastPos;
        private Vector3 currentVelocity;
        private float wantedRotationAngle;
        public float rot;
        public CarCamAround()
        {
            distance = (float) 4;
            heightDamping = (float) 300.0;
            rotationDamping = (float) 3.0;
            lastPos = Vector3.zero;
            currentVelocity = Vector3.zero;
        }

        public virtual void LateUpdate()
        {
            if (!target) return;
            lastPos = target.position;
            rot += UnityEngine.Time.deltaTime;
            // The angle starts at -45 degrees and falls 20 degrees per second of rot, so after 2
            // seconds it is -85 degrees.
            wantedRotationAngle = -45 - (rot*20);
            float wantedHeight = target.position.y + 1.5f;
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;
            currentRotationAngle = wantedRotationAngle;
            // Lerp clamps t at 1, so with heightDamping at 300 any frame longer than about 3.3 ms
            // puts the height right at wantedHeight.
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, (heightDamping * (UnityEngine.Time.deltaTime)));
            var currentRotation = Quaternion.Euler((float) 0, currentRotationAngle, (float) 0);
            var wantedPosition = target.position;
            // Steps back distance units along the rotated forward axis, which puts the camera on
            // the orbit circle at the current angle.
            wantedPosition -= (currentRotation*(Vector3.forward))*distance;
            wantedPosition.y = currentHeight;
            // Covers a fraction deltaTime*10 of the gap each frame, 0.16 at 60 fps, so the camera
            // trails its orbit point a little.
            transform.position = (Vector3.Lerp(transform.position, wantedPosition, ((UnityEngine.Time.deltaTime)*10)));
            transform.LookAt(target.position);
        }

}
