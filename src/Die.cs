/*
 * Plays the defeat sequence. The main camera moves forward at 1.5 units per second for seven
 * seconds. From two seconds on, the MenuFinish object is held at local y = 0.
 */
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class Die : MonoBehaviour
{
    private float timer;
    private GameObject defeat;

    void Start()
    {
        //если сдохли
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer < 7)
            Camera.main.transform.Translate(Vector3.forward * Time.deltaTime * 1.5f);
        if (timer > 2)
            defeat.transform.localPosition = new Vector3(defeat.transform.localPosition.x, 0, defeat.transform.localPosition.z);
    }

    void Main()
    {
        defeat = GameObject.Find("MenuFinish");
    }
}
