/*
 * Fills a progress bar over LifeTime seconds. start() resets the timer, and each Update writes
 * elapsed/LifeTime to bar.Value until the timer reaches LifeTime.
 */
using UnityEngine;

public class AutoProgressBarController : MonoBehaviour
{
    public float LifeTime { get; set; }
    bool playing = false;

    public tk2dUIProgressBar bar;

    float timer = 0;
    public void start()
    {
        playing = true;
        timer = 0;
    }

    void Update()
    {
        if (playing)
        {
            timer = timer + Time.deltaTime;
            float v = timer / LifeTime;
            bar.Value = v;
            if (timer >= LifeTime)
            {
                playing = false;
            }
        }
    }
}
