using UnityEngine;

[System.Serializable]
public class OnSplash : MonoBehaviour
{

    private Vector3 startMarker;
    private int speed = 3;
    private float startTime;
    private float journeyLength;
    private Vector3 Target;
    private GameObject Hero;
    private GameObject Dunger;
    private GameObject dangerMark;
    private GameObject skin;
    public GameObject expl;

    void Start()
    {
        // Flies where the hero stood when it was fired, marked there by a copy of "Dunger".
        startMarker = transform.position;
        Target = Hero.transform.position;
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker, Target);
        dangerMark = (GameObject)Instantiate(Dunger, Target, Dunger.transform.rotation);

        foreach (Transform child in transform)
        {
            if (child.name == "skin")
            {
                skin = child.gameObject;
            }
        }
    }

    void Update()
    {
        float fracJourney = (Time.time - startTime) * speed / journeyLength;
        transform.position = Vector3.Lerp(startMarker, Target, fracJourney);
        OnMineBullet.Arc(skin, fracJourney);
        // Where the skin comes down below the ground the shell bursts; the burst goes 5 seconds
        // later, as a mine's does.
        if (skin.transform.position.y < 0)
        {
            GameObject boom = (GameObject)Instantiate(expl, transform.position, transform.rotation);
            Destroy(boom.gameObject, 5);
            Destroy(dangerMark);
            Destroy(this.gameObject);
        }
    }

    void Main()
    {
        Hero = GameObject.Find("Hero");
        Dunger = GameObject.Find("Dunger");
    }
}
