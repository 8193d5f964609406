/*
 * Keeps the camera behind a target at a distance that grows with speed. Each frame it eases the
 * yaw toward the target's heading, fixes the pitch at Angle, then raycasts back from a point above
 * the target to pick the final distance.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour

{

    public Transform target;

    public float smooth = 0.3f;

    private float yVelocity;

    private float xVelocity;

    private float backAngle;

    public float distance = 5f;

    public float haight = 5f;

    public float Angle = 20f;

    public LayerMask lineOfSightMask;

    void Update()

    {

        // For example, a hiz of 300 gives 300 / 150 + 4 = 6 units.
        distance = CarControl.hiz / 150 + 4;

        float eulerYAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);

        float eulerXAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);

        Vector3 position = target.position;

        position += Quaternion.Euler(Angle, eulerYAngle, 0) * new Vector3(0, 0, -distance);

        transform.eulerAngles = new Vector3(Angle, eulerYAngle, 0);

 
        // Backward along the camera's new view direction.
        Vector3 d = transform.rotation * -Vector3.forward;
        float distance2 = AdjustLineOfSight(target.position + new Vector3(0f, haight, 0f), d);

 

        transform.position = target.position + new Vector3(0f, haight, 0f) + d * distance2;

    }

    private float AdjustLineOfSight(Vector3 target, Vector3 direction)

    {

        RaycastHit hit;



        // The ray's length is capped at distance, so with no hit the full distance is kept;
        // otherwise the camera stops at the first obstacle on lineOfSightMask.
        if (Physics.Raycast(target, direction, out hit,distance, lineOfSightMask.value))

        {

            return hit.distance;

        }

        else

        {

            return distance;

        }


    }

}
