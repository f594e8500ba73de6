/*
 * Eases game time down and back up over five seconds. While more than one second remains,
 * timeScale drops each frame while it is above 0.5. After that it climbs back, capped at 1.
 */
using UnityEngine;

[System.Serializable]
public class AddTime : MonoBehaviour
{
    private float timer;

    void Start() => timer = 5;
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer > 1)
            if (Time.timeScale > 0.5f)
                Time.timeScale -= Time.deltaTime;
        if (timer < 1)
            Time.timeScale += Time.deltaTime;
        if (Time.timeScale > 1)
            Time.timeScale = 1;
        if (timer < 0)
            Destroy(this);
    }
    void Main()
    {

    }
}
