/*
 * Moves a bullet forward at speed and looks for what lies beneath it each frame. Bullets that
 * never hit anything are removed after ten seconds.
 */
using UnityEngine;

[System.Serializable]
public class OnStandartBullet : MonoBehaviour
{
    public float speed;

    void Start() => Destroy(this.gameObject, 10); //autoDestroy


    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed); //скорость
        RayCheck();
    }

    public void RayCheck()
    {
        Vector3 dir = transform.TransformDirection(Vector3.up); //up pointing
        RaycastHit hit; //объект с инфой

        // The ray starts five units above the bullet and runs 20 units along its local down.
        // Anything not tagged ground sinks the bullet and ends it a second later.
        if (Physics.Raycast(transform.position + new Vector3(0, 5, 0), -dir, out hit, 20)) //рабочее пространство луч
        {
            if (hit.collider.tag != "ground")
            {
                    // This repeats every frame the ray still meets such a collider, so the bullet
                    // keeps sinking 0.2 units per frame.
                    transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
                    Destroy(this.gameObject, 1);

                // Both a scene shield and a spawned copy, which Unity names shield(Clone), drop
                // the bullet to y = -15.
                if (hit.collider.name == "shield" || hit.collider.name == "shield(Clone)")
                {
                    transform.position = new Vector3(transform.position.x, -15, transform.position.z);
                    Destroy(this.gameObject, 1);
                }
            }
        }
    }

    void Main()
    {

    }
}
