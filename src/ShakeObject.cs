using UnityEngine;

public class ShakeObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Position is set from up, not added to it, so the object moves along its up axis around
		// the world origin rather than its start point.
		this.transform.position = this.transform.up*Mathf.Lerp(0,2,Mathf.Sin(Time.time)/2);
	}
}
