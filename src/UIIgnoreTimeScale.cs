/*
 * Advances the attached particle system by real elapsed time each frame, so it keeps playing while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class UIIgnoreTimeScale : MonoBehaviour
{
    double lastTime;
    ParticleSystem particle;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float delta = Time.realtimeSinceStartup - (float)lastTime;
        particle.Simulate(delta, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
