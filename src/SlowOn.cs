using UnityEngine;

[System.Serializable]
public class SlowOn : MonoBehaviour
{
    private float baseSpeed;
    private float timer;

    /// <summary>
    /// The base speed is captured on Start; a slowdown already running hands on its own base, so a
    /// second shot does not take the slowed speed for the hero's.
    /// </summary>
    void Start()
    {
        SlowOn first = (SlowOn)GetComponent(typeof(SlowOn));
        baseSpeed = first != this ? first.baseSpeed : ((Control)GetComponent(typeof(Control))).speed;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        // The timer starts at 0, so the 25% slowdown applies from the first frame and lasts until
        // timer reaches -3.5, that is 3.5 seconds.
        if (timer < 0)
            ((Control)GetComponent(typeof(Control))).speed = baseSpeed * 0.75f;
        if (timer < -3.5f)
        {
            ((Control)GetComponent(typeof(Control))).speed = baseSpeed;
            Destroy(this);
        }
    }

    void Main()
    {

    }
}
