using UnityEngine;

[System.Serializable]
public class SlowOn : MonoBehaviour
{
    private float speed1;
    private float timer;

    /// <summary>
    /// The base speed is captured on Start; a slowdown already running hands on its own base, so a
    /// second shot does not take the slowed speed for the hero's.
    /// </summary>
    void Start()
    {
        SlowOn first = (SlowOn)GetComponent(typeof(SlowOn));
        speed1 = first != this ? first.speed1 : ((Control)GetComponent(typeof(Control))).speed;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        // The timer starts at 0, so the 25% slowdown applies from the first frame and lasts until
        // timer reaches -3.5, that is 3.5 seconds.
        if (timer < 0)
            ((Control)GetComponent(typeof(Control))).speed = speed1 * 0.75f;
        if (timer < -3.5f)
        {
            ((Control)GetComponent(typeof(Control))).speed = speed1;
            Destroy(this);
        }
    }

    void Main()
    {

    }
}
