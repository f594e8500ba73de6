/*
 * Gives this object's Control a 1.5 times speed multiplier for five seconds, then sets it back to
 * 1 and removes this component.
 */
using UnityEngine;

[System.Serializable]
public class AddRunning : MonoBehaviour
{
    private float timer;

    void Start()
    {
        timer = 5;
        ((Control)GetComponent(typeof(Control))).addspeed = 1.5f;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            ((Control)GetComponent(typeof(Control))).addspeed = 1;
            Destroy(this);
        }
    }

    void Main()
    {

    }
}
