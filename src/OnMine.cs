/*
 * When Boom is called, spawns the expl prefab where the mine stands, removes that explosion after
 * five seconds and destroys the mine.
 */
using UnityEngine;

[System.Serializable]
public class OnMine : MonoBehaviour
{
    private float timer = 0.1f;
    public GameObject expl;

    public void Boom()
    {
        GameObject boom = (GameObject)Instantiate(expl, transform.position, transform.rotation);     //explousion
        Destroy(boom.gameObject, 5);
        Destroy(this.gameObject);
    }
    void Main()
    {

    }
}
