/*
 * Five seconds after start, this counts down to the object's destruction and shrinks it each frame
 * until then.
 */
using UnityEngine;

[System.Serializable]
public class BonusDestroy : MonoBehaviour
{
    private float timer;

    void Start() => timer = 5;
    void Update()
    {
        var delta = Time.deltaTime;
        timer -= delta;
        if (timer < 0)
        {
            if (timer > -10)
            {
                Destroy(this.gameObject, 1);
                // Moving timer past -10 keeps the one second destroy from being scheduled again,
                // while shrinking goes on.
                timer = -15;
            }
            transform.localScale -= new Vector3(delta, delta, delta); //DOWN RESIZE
        }
    }

    void Main()
    {

    }
}
