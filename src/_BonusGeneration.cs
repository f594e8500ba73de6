/*
 * Spawns a random bonus at ground level five seconds after start, then every ten seconds.
 */
using UnityEngine;

[System.Serializable]
public class _BonusGeneration : MonoBehaviour
{
    public GameObject[] bonuses;
    private float timer;

    void Start() => timer = 5;

    void Update()
    {
        timer -= Time.deltaTime;

        if (timer < 0)
        {
            // Integer Range picks index 0 to 3, so only the first four bonuses are used. x falls
            // between -3.01 and 13, and z between -12 and 2.01.
            Instantiate(bonuses[Random.Range(0, 4)], new Vector3(Random.Range(-3.01f, 13), 0, Random.Range(2.01f, -12)), transform.rotation);
            timer = 10;
        }
    }

    void Main()
    {

    }
}
