/*
 * Lets the player pick a language by clicking a button-tagged object, saves the choice in
 * PlayerPrefs, then fades in the bp sprite and loads NewMenu once it is opaque.
 */
using UnityEngine;

[System.Serializable]
public class ChangeLang : MonoBehaviour
{
	private int ok =0;
	private GameObject bp;
	
	void Awake ()
	{
		AudioListener.volume=PlayerPrefs.GetInt("sounds");
    }
	
    void Start ()
    {
		bp=GameObject.Find("bp");
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && ok==0)
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			var Hit = new RaycastHit();
		    if (Physics.Raycast (ray , out Hit , 100))
		    {
                if(Hit.collider.tag=="button")
				{
					var name=Hit.collider.name;
					
					if(name=="eng")PlayerPrefs.SetInt("lang",0);
					if(name=="rus")PlayerPrefs.SetInt("lang",1);
			        GetComponent<AudioSource>().Play();
					// Blocks further clicks. Any button-tagged hit starts the fade, even one named
					// neither eng nor rus.
					ok=1;
				}
			 }
		}
		if(ok==1)
		{
			Color color=bp.GetComponent<SpriteRenderer>().color;
			// Alpha rises about one unit per second.
			color.a+=Time.deltaTime;
			bp.GetComponent<SpriteRenderer>().color=color;
			if(bp.GetComponent<SpriteRenderer>().color.a>=1)Application.LoadLevel("NewMenu");	
		}
	 }
}
