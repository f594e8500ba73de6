/*
 * Walks the hero on the ground plane toward a pointer object. Keyboard axes or joystick events
 * place point, and Update turns toward it and steps forward. moved picks the walk or idle clip.
 * MovePointer is moved onto the hero each frame. Distance per frame is speed times addspeed, which
 * AddRunning raises.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;

[System.Serializable]
public class Control : MonoBehaviour
{
    public float speed;
    public float addspeed;
    private GameObject MovePointer;
    private GameObject point;
    private GameObject skin;
    private bool moved;
    public bool android;

    public Animation anim;

    void Start()
    {
        // Start needs a child named skin; if there are several, the last one found is kept.
        foreach (Transform child in transform)
        {
            if (child.name == "skin")
            {
                skin = child.gameObject;
            }
        }

        anim = skin.GetComponent<Animation>();
        // Every clip on the skin, walk and idle included, plays at double speed.
        foreach (AnimationState state in anim)
            state.speed = 2;
    }

    void Update()
    {
        MovePointer.transform.position = transform.position;
        // Forcing y to 0 each frame keeps the hero on the ground plane.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);

        
            // On desktop any nonzero axis sets moved and places point at (h, 0, v). On Android,
            // moved comes only from the joystick start and end events.
            if (!android)
            if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
            {
                moved = true;
                point.transform.localPosition = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));   //gde smotrit
            }
            else moved = false;

        if (moved == true)
        {
            skin.GetComponent<Animation>().Play("orc_walk");
            transform.LookAt(point.transform);  //smotrit v stprone pointer
            // For example, speed 4 with addspeed 1.5 at a 0.02 second frame moves 0.12 units.
            transform.Translate(Vector3.forward * Time.deltaTime * speed * addspeed);   //idet, potomu chto smotrit kude nado
        }
        else
            skin.GetComponent<Animation>().Play("orc_idle");
    }

    /// <summary>
    /// Joystick callbacks act only when android is set. The stick's x and y map to the point's x
    /// and z.
    /// </summary>
    void On_JoystickMove(MovingJoystick move) //PDA
    {
        if (android)
            point.transform.localPosition = new Vector3(move.joystickAxis.x, 0, move.joystickAxis.y);
    }

    void On_JoystickMoveEnd()
    {
        if (android)
            moved = false;
    }
    void On_JoystickMoveStart()
    {
        if (android)
            moved = true;
    }

    void Main()
    { 
        MovePointer = GameObject.Find("MovePointer");
        point = GameObject.Find("point");
    }
}
