/*
 * Scrolls the renderer's main texture along y at Speed units per second once tmpTime seconds have
 * passed since enabling, except while m_isPause is set.
 */
using UnityEngine;

public class AnimationScrollTextureY : ResScriptBase
{
    public float tmpTime;
    private float delayTime;
    private float startTime;
    public float Speed = 0.25f;

    private void FixedUpdate()
    {
        if (!this.m_isPause)
        {
            this.delayTime -= Time.deltaTime;
            if (this.delayTime < 0f)
            {
                // Time counts from enable, not from the delay's end, so the first offset is
                // already about -tmpTime × Speed.
                float offset = (Time.time - this.startTime) * -this.Speed;
                base.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, offset);
            }
        }
    }

    private void OnEnable()
    {
        this.delayTime = this.tmpTime;
        this.startTime = Time.time;
    }
}
