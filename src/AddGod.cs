using UnityEngine;

[System.Serializable]
public class AddGod : MonoBehaviour
{
    private float timer;

    /// <summary>
    /// While this is on the hero, OnHero lets no hit through. It lasts five seconds.
    /// </summary>
    void Start() => timer = 5;

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
            Destroy(this);
    }

    void Main()
    {

    }
}
