/*
 * Runs a timed attack sequence. After a key press, each TowerDelay entry chooses a Tower to target
 * and the wait before the next entry, and Attack is broadcast to that target.
 */
using UnityEngine;

[System.Serializable]
public class GameLogic : MonoBehaviour
{

	private GameObject bps;
	private GameObject TIMER;
	public GameObject[] Tower;
	public  float[] TowerDelay;
	public GameObject Target;
	public int step=0;
	private float timer;
	public bool START=false;
	
	public void Awake()
	{
		bps=GameObject.Find("bps");
		TIMER=GameObject.Find("TIMER");
	}
	
	public void Start()
    {
		TIMER.active=false;
		timer=3;
		Debug.Log(Mathf.Floor(TowerDelay[step]));
		Time.timeScale=1;
		Vector3 position=bps.transform.localPosition;
		position.x=0;
		bps.transform.localPosition=position;
	}
	
	public void Update ()
    {
		timer-=Time.deltaTime;
		if(START)
		{
			if(timer<0)
			{
				Convert();
				Target.BroadcastMessage("Attack");
						
			}
		}
		else
		 {
			 // Keys are ignored for about the first second, because timer starts at 3.
			 if(Input.anyKey && timer<2)
			 {
				START=true;
				TIMER.active=true;
			 }
		}
		
		if(bps.transform.localPosition.x==0)
		{
			Color color=bps.GetComponent<SpriteRenderer>().color;
			color.a-=Time.deltaTime;
			bps.GetComponent<SpriteRenderer>().color=color;
		}
	}

    public void Convert ()
    {
		Debug.Log(Mathf.Floor(TowerDelay[step]));
		// The integer part indexes Tower, so 2.05 targets Tower[2].
		Target=Tower[(int)Mathf.Floor(TowerDelay[step])];
		// The fractional part times 100 is the next wait in seconds, so 2.05 gives 5.
		timer=(TowerDelay[step]-(Mathf.Floor(TowerDelay[step])))*100;
		step++;
		// Removes only this component, and the Attack broadcast in this Update still runs.
		if(step>TowerDelay.Length-1)Destroy (this);
    }
}
