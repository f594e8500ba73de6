/*
 * Spins the object about world y at 85 degrees per second, one full turn about every 4.2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class RotateY : MonoBehaviour
{
    void Update()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + Time.deltaTime * 85, transform.eulerAngles.z); //y rotate
    }

    void Main()
    {

    }
}
