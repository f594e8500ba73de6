using UnityEngine;

[System.Serializable]
public class OnSplash : MonoBehaviour
{

    private Vector3 startMarker;
    private int speed;
    private float startTime;
    private float journeyLength;
    private Vector3 Target;
    private GameObject Hero;
    private GameObject Dunger;
    private GameObject dg;
    private GameObject skin;
    public GameObject expl;

    public OnSplash() => speed = 3;

    void Main()
    {
        Hero = GameObject.Find("Hero");
        Dunger = GameObject.Find("Dunger");
    }
}
