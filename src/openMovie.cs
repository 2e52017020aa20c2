/*
 * Waits waitTime seconds after Start, then fades the first child renderer's material alpha and
 * destroys the object once it is fully transparent.
 */
using System;
using UnityEngine;

[Serializable]
public class openMovie : MonoBehaviour
{
    public float startTime;
    private float alpha;
    public float waitTime;

    public openMovie()
    {
        this.alpha = 255f;
        this.waitTime = 1f;
    }

    public virtual void Start()
    {
        this.startTime = Time.time;
    }

    public virtual void Update()
    {
        if (Time.time - this.startTime <= this.waitTime)
            return;
        Renderer renderer = (Renderer)this.gameObject.GetComponentInChildren(typeof(Renderer));
        // Alpha drops 5 per frame from 255, so the fade lasts 51 frames whatever the frame rate.
        this.alpha -= 5f;
        Color color = renderer.material.color;
        color.a = this.alpha / byte.MaxValue;
        renderer.material.color = color;
        if (renderer.material.color.a > 0f)
            return;
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
