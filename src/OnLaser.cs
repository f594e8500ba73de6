/*
 * Runs a laser strike in two phases. For three seconds the marker child flies forward along the
 * line to the laserpoint child. Then the marker is removed, and the lighting child is dropped to
 * ground level, spun about z and stretched along z. With rotate set, the whole object sweeps
 * around y in a randomly chosen direction. It also turns the object found behind it by RayCheck to
 * face the beam end. The object destroys itself three seconds after the beam appears.
 */
using UnityEngine;

[System.Serializable]
public class OnLaser : MonoBehaviour
{
    private GameObject point;
    private GameObject marker;
    private GameObject laser;
    public bool rotate;
    private int side;
    private GameObject turret;
    private float timer;

    void Start()
    {
        foreach (Transform child in transform)
        {
            if (child.name == "laserpoint")
            {
                point = child.gameObject;
            }

            if (child.name == "marker")
            {
                marker = child.gameObject;
            }

            if (child.name == "lighting")
            {
                laser = child.gameObject;
            }

            // These steps sit inside the child loop, so they run once per child. The destroy is
            // scheduled again, timer is reset to 3, and side is rolled again, with the last roll
            // kept.
            Destroy(this.gameObject, 15);  //auto destroy
             timer = 3;

            if (rotate)
            {
                // Integer Random.Range excludes its upper bound, so side is 0 or 1, one for each
                // sweep direction.
                side = Random.Range(0, 2);  //в каком направлени повернулась
                RayCheck();                 //что мы хотим сшибить? 
            }
        }

        // Aiming the marker at laserpoint makes its later forward translation head that way. Start
        // needs children named marker and laserpoint.
        marker.transform.LookAt(point.transform);
        marker.transform.localPosition
        = new Vector3(marker.transform.localPosition.x + 0.01f,
        marker.transform.localPosition.y,
        marker.transform.localPosition.z);
    }

    void Update()
    {
        // timer starts at 3, so the beam begins three seconds after spawn. The object goes at -3,
        // six seconds in, before the 15 second fallback.
        timer -= Time.deltaTime;
        if (timer < 0)                                      //after spown laser
        {
            // Once the marker is destroyed, this check turns false, so removal does not repeat on
            // later beam frames.
            if (marker) Destroy(marker.gameObject);
            laser.transform.localPosition = new Vector3(laser.transform.localPosition.x, 0, laser.transform.localPosition.z); //положение близко к земле 
            laser.transform.localEulerAngles                          //крутится полек по оси (z) 
            = new Vector3(laser.transform.localEulerAngles.x,
            laser.transform.localEulerAngles.y,
            laser.transform.localEulerAngles.z + Time.deltaTime * 1000);
            // The beam lengthens by 0.3 local z units per second, 0.9 over its three seconds.
            laser.transform.localScale = new Vector3(laser.transform.localScale.x, laser.transform.localScale.y, laser.transform.localScale.z + Time.deltaTime * 0.3f); //лазерок выходит (так, как нам нред)

            if (rotate)           //canRotate
            {
                // side 0 turns the object +10 degrees per second around y and side 1 turns it -10,
                // about 30 degrees over the beam's life.
                if (side == 0)
                {
                    transform.eulerAngles
                    = new Vector3(transform.eulerAngles.x,
                    transform.eulerAngles.y + Time.deltaTime * 10,
                     transform.eulerAngles.z);
                }

                if (side == 1)
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - Time.deltaTime * 10, transform.eulerAngles.z);
                }
                // Keeps the turret hit by RayCheck, if any, facing the beam end while the beam sweeps.
                if (turret) turret.transform.LookAt(point.transform);
            }

            if (timer < -3)
                Destroy(this.gameObject);
        }
        else
            marker.transform.Translate(Vector3.forward * Time.deltaTime * 100);
    }

    public void RayCheck()
    {
        Vector3 dir = transform.TransformDirection(Vector3.forward);   //где мы смотрим?
        RaycastHit hit; //object info

        // Casts 20 units opposite the object's forward. A first hit not tagged ground becomes
        // turret; otherwise turret stays unset and no turret is turned.
        if (Physics.Raycast(transform.position, -dir, out hit, 20))     //рабочее  пространство и лучик для этого
        {

            if (hit.collider.tag != "ground")
            {
                turret = hit.collider.gameObject;
                Debug.Log(turret);
            }
        }
    }

    void Main()
    {

    }
}
