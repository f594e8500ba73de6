/*
 * Sends a monster after the hero on the ground plane. It re-aims only every two seconds, by
 * copying the hero's position to its child pos and looking at it.
 */
using UnityEngine;

[System.Serializable]
public class MonsterForYou : MonoBehaviour
{
    private GameObject Hero;
    public float speed;
    private GameObject pos;
    private float timer;

    void Start()
    {

        // A speed left at 0 becomes 1, so an unset monster still moves.
        if (speed == 0)
            speed = 1;

        foreach (Transform child in transform)
        {
            if (child.name == "pos")
            {
                pos = child.gameObject;
            }
        }
    }
    void Update()
    {
        timer -= Time.deltaTime;   //если игнорим князя, то назойливо следуют к нему
        // timer starts at 0, so the first frame aims at once. Between aims the monster keeps its
        // heading even if the hero moves away.
        if (timer < 0)
        {
            pos.transform.position = Hero.transform.position;
            transform.LookAt(pos.transform);
            timer = 2;
        }

        transform.Translate(Vector3.forward * Time.deltaTime * speed);
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);    //по одной оси
    }

    void Main()
    {
        Hero = GameObject.Find("Hero");
    }
}
