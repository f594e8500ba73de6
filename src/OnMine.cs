using UnityEngine;

[System.Serializable]
public class OnMine : MonoBehaviour
{
    private float timer;
    public GameObject expl;

    /// <summary>
    /// The timer starts at 0.1 seconds and is set in the constructor, before Start.
    /// </summary>
    public OnMine() => timer = 0.1f;

    public void Boom()
    {
        // The explosion effect removes itself after 5 seconds, independent of the mine.
        GameObject boom = (GameObject)Instantiate(expl, transform.position, transform.rotation);     //explousion
        Destroy(boom.gameObject, 5);
        Destroy(this.gameObject);
    }
    void Main()
    {

    }
}
