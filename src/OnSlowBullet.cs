/*
 * On spawn, adds SlowOn to the object named Hero and destroys itself after 3.5 seconds, as long as
 * SlowOn's slowdown.
 */
using UnityEngine;

[System.Serializable]
public class OnSlowBullet : MonoBehaviour
{
    void Start()    //добавляем герою скрипт замедления
    {
        GameObject.Find("Hero").AddComponent(typeof(SlowOn));
        Destroy(this.gameObject, 3.5f); //auto Destroy
    }

    void Update()
    {
        
    }

    void Main()
    {

    }
}
