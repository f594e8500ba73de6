/*
 * Oscillates the object along its local z axis at spd units per second, turning around once z
 * passes 0.5 or -0.5.
 */
using UnityEngine;
[System.Serializable]
public class MoveZet : MonoBehaviour {
	/// <summary>
	/// 0 moves toward +z, 1 toward -z; 1-trig toggles between them.
	/// </summary>
	int trig = 0;
	/// <summary>
	/// At zero the object never moves.
	/// </summary>
	public float spd = 0f;
	public virtual void Start() {
		
	}
	public virtual void Update() {
		if (trig == 0) {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z+Time.deltaTime*spd);
		if (transform.localPosition.z > 0.5f) {
		trig = 1-trig;
		}
		}else {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z-Time.deltaTime*spd);
		if (transform.localPosition.z < -0.5f) {
		trig = 1-trig;
		}
		}
	}
	public virtual void Main() {
	}

}
