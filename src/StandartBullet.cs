/*
 * Fires a copy of the bullet prefab 0.9 units above the tower when Attack is called. Except from
 * the splash, slow and mine towers, it is pushed 0.9 units forward.
 */
using UnityEngine;

[System.Serializable]
public class StandartBullet : MonoBehaviour
{
    public GameObject bullet;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void Attack()
    {
        GameObject bul = (GameObject)Instantiate(bullet, transform.position + new Vector3(0, 0.9f, 0), transform.rotation);
        if (name != "SplashTower" && name != "SlowTower" && name != "MineTower") bul.transform.Translate(Vector3.forward * 0.9f);
    }
    void Main()
    {

    }
}
