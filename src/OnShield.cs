/*
 * Keeps a shield on the object named Hero and spins it on x, y and z at 30, 150 and 50 degrees per
 * second. The shield destroys itself after five seconds.
 */
using UnityEngine;

[System.Serializable]
public class OnShield : MonoBehaviour
{
    private GameObject hero;

    void Start() => Destroy(this.gameObject, 5);

    void Update()
    {
            transform.eulerAngles
        = new Vector3(transform.eulerAngles.x,
        transform.eulerAngles.y + Time.deltaTime * 150,
        transform.eulerAngles.z);

        transform.eulerAngles
        = new Vector3(transform.eulerAngles.x + Time.deltaTime * 30,
        transform.eulerAngles.y,
        transform.eulerAngles.z);

        transform.eulerAngles
        = new Vector3(transform.eulerAngles.x,
        transform.eulerAngles.y,
        transform.eulerAngles.z + Time.deltaTime * 50);


        // Copying the position rather than parenting lets the shield keep its own spin while it
        // tracks the hero.
        transform.position = hero.transform.position;
    }
    void Main() => hero = GameObject.Find("Hero");
}
