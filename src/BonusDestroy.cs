using UnityEngine;

[System.Serializable]
public class BonusDestroy : MonoBehaviour
{
    private float timer;

    void Start() => timer = 5;
    void Update()
    {
        var a = Time.deltaTime;
        timer -= a;
        if (timer < 0)
        {
            // This runs only once, because timer is then set to -15. After that, the object is
            // destroyed one second later.
            if (timer > -10)
            {
                Destroy(this.gameObject, 1);
                timer = -15;
            }
            // The object shrinks by deltaTime per axis each frame during that final second.
            transform.localScale -= new Vector3(a, a, a); //DOWN RESIZE
        }
    }

    void Main()
    {

    }
}
