using UnityEngine;

[System.Serializable]
public class OnMineBullet : MonoBehaviour
{
    private Vector3 startMarker;
    /// <summary>
    /// Speed is in units per second along the ground path.
    /// </summary>
    private int speed = 3; //скорость
    private float startTime;
    private float journeyLength;
    private Vector3 Target;
    private GameObject Hero;
    private GameObject mine;
    private GameObject skin;

    void Start()
    {
        startMarker = transform.position; //позиция пули
        // The target is fixed at spawn. The shot lands where the hero was then, not where the hero
        // is now.
        Target = Hero.transform.position; //позиция цели
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker, Target);  //distans between start and target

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
        float distCovered = (Time.time - startTime) * speed;    //time
        // fracJourney goes from 0 at launch to 1 at the target. Example: a 6 unit distance at
        // speed 3 gives 0.5 after one second.
        float fracJourney = distCovered / journeyLength;    //длина пути
        transform.position = Vector3.Lerp(startMarker, Target, fracJourney);    //от startMarker к цели с заданной скоростью
        Arc(skin, fracJourney);
        // Landing is detected when the skin drops below the ground. The scene object named "Mine"
        // is cloned and given the same name.
        if (skin.transform.position.y < 0)
        {
            Destroy(this.gameObject);   //изчезает и генерирует мину на севоём месте
            GameObject newMine = (GameObject)Instantiate(mine, transform.position, transform.rotation);
            newMine.name = "Mine";
        }
    }

    // The skin's arc in the air, the splash shell's too.
    public static void Arc(GameObject skin, float fracJourney)
    {
        // The skin rises while fraction < 0.5 and falls after it. The vertical rate 2 - 4f goes
        // from 2 down to 0 at the apex, giving an arc.
        if (fracJourney < 0.5f)
        {
            skin.transform.localPosition  //position in air 
            = new Vector3(skin.transform.localPosition.x,
            skin.transform.localPosition.y + (2 - fracJourney * 4) * Time.deltaTime * 6.5f,
            skin.transform.localPosition.z);
        }
        else
        {
            skin.transform.localPosition = new Vector3(skin.transform.localPosition.x, skin.transform.localPosition.y - (fracJourney * 4 - 2) * Time.deltaTime * 6.5f, skin.transform.localPosition.z);
        }

        // A full flight tilts the skin 122 degrees around x.
        skin.transform.localEulerAngles = new Vector3(fracJourney * 122, 0, 0);   //даёт ему крутиться в воздухе (в полёте, в его движении)
    }

    void Main()
    {
        Hero = GameObject.Find("Hero");
        mine = GameObject.Find("Mine");
    }
}
