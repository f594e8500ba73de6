using UnityEngine;

[System.Serializable]
public class OnHero : MonoBehaviour
{
    public GameObject shield;

    /// <summary>
    /// What the hero touches is told by its name and tag: a bonus gives its effect and goes, a
    /// mine bursts, and anything "enemy" ends the run unless God mode is on.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "BonusRunning(Clone)") gameObject.AddComponent(typeof(AddRunning));
        if (other.name == "BonusTime(Clone)") gameObject.AddComponent(typeof(AddTime));
        if (other.name == "BonusGod(Clone)") gameObject.AddComponent(typeof(AddGod));
        if (other.name == "BonusShield(Clone)") Instantiate(shield, transform.position, transform.rotation);
        if (other.GetComponent(typeof(BonusDestroy))) Destroy(other.gameObject);
        if (other.name == "Mine") ((OnMine)other.GetComponent(typeof(OnMine))).Boom();
        if (other.tag == "enemy" && !GetComponent(typeof(AddGod)) && !GetComponent(typeof(Die)))
            gameObject.AddComponent(typeof(Die));
    }

    void Main()
    {

    }
}
