/*
 * Each frame moves this object a fraction of the way toward the object named Hero, so it trails
 * behind.
 */
using UnityEngine;

[System.Serializable]
public class CameraPointer : MonoBehaviour
{
    private GameObject hero;
    public Transform startMarker;
    public Transform endMarker;

    void Update() => transform.position = Vector3.Lerp(transform.position, hero.transform.position, Time.deltaTime * 2);

    void Main() => hero = GameObject.Find("Hero");
}
