/*
 * Picks one of two ball objects at random whenever neither is active, activates it, and stores its
 * transform in the static target that TestCamera also reads. LateUpdate runs after that per-frame
 * choice and keeps the camera a fixed distance behind the target's yaw, easing yaw and height
 * toward it.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform ball1;
    public Transform ball2;
    public GameObject theball1;
    public GameObject theball2;
    [NonSerialized]
    public static Transform target;
    [NonSerialized]
    public static int randomBall;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;

    public SmoothFollow()
    {
        this.distance = 10f;
        this.height = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!this.theball1.activeInHierarchy && !this.theball2.activeInHierarchy)
        {
            // Integer Range excludes the upper bound, so randomBall is 1 or 2 and exactly one ball
            // is activated.
            SmoothFollow.randomBall = UnityEngine.Random.Range(1, 3);
            if (SmoothFollow.randomBall == 1)
            {
                SmoothFollow.target = this.theball1.transform;
                this.theball1.SetActive(true);
            }
            if (SmoothFollow.randomBall == 2)
            {
                SmoothFollow.target = this.theball2.transform;
                this.theball2.SetActive(true);
            }
        }
    }

    public virtual void LateUpdate()
    {
        // Until Update has chosen a ball, target is null and the camera stays where it is.
        if (!SmoothFollow.target)
            return;
        float wantedYaw = SmoothFollow.target.eulerAngles.y;
        float wantedHeight = SmoothFollow.target.position.y + this.height;
        float currentYaw = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        // Each frame covers a fraction of the gap equal to damping times deltaTime; with
        // rotationDamping 3 at 0.02 s per frame, yaw moves 6% of the way.
        float dampedYaw = Mathf.LerpAngle(currentYaw, wantedYaw, this.rotationDamping * Time.deltaTime);
        float dampedHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion rotation = Quaternion.Euler(0.0f, dampedYaw, 0.0f);
        this.transform.position = SmoothFollow.target.position;
        // Steps back distance units along the damped yaw only, so the target's pitch and roll
        // never tilt the camera.
        this.transform.position = this.transform.position - rotation * Vector3.forward * this.distance;
        Vector3 position = this.transform.position;
        position.y = dampedHeight;
        this.transform.position = position;
        this.transform.LookAt(SmoothFollow.target);
    }
}
