/*
 * Trails the ball chosen by SmoothFollow, moving only when it is farther than distance, and always
 * sits height units above the target while facing it.
 */
using System;
using UnityEngine;

[Serializable]
public class TestCamera : MonoBehaviour
{
    public Transform ball1;
    public Transform ball2;
    public GameObject theball1;
    public GameObject theball2;
    private Transform target;
    public float damp;
    public float distance;
    public float height;

    public TestCamera()
    {
        this.damp = 0.2f;
        this.distance = 50;
        this.height = 10;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.target != SmoothFollow.target)
            this.target = SmoothFollow.target;
        if (!this.target)
            return;
        this.damp = Mathf.Clamp(this.damp, 0.01f, 10f);
        Vector3 position = this.transform.position;
        Vector3 targetPosition = this.target.position;
        Vector3 direction = targetPosition - position;
        float magnitude = direction.magnitude;
        // The vertical offset is ignored unless it is at least 70% of distance, for example 35
        // units when distance is 50.
        if (!(Mathf.Abs(direction.y) >= 0.7f * this.distance))
            direction.y = 0.0f;
        if (!(magnitude <= this.distance))
        {
            // Scales the offset down to just the excess: at 60 units with distance 50 the factor
            // is 1/6, leaving 10 units, and dividing by damp 0.2 moves five times that per second.
            direction *= 1f - this.distance / magnitude;
            this.transform.position = position + direction * Time.deltaTime / this.damp;
        }
        this.transform.position = new Vector3(this.transform.position.x, targetPosition.y + this.height, this.transform.position.z);
        this.transform.LookAt(targetPosition);
    }
}
