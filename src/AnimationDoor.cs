using UnityEngine;

public class AnimationDoor : MonoBehaviour {

	// Degrees per second of the door's open-shut cycle.
	public float mSpeed;

	public void ConfigStart(float speed)
	{
		mSpeed = speed;
	}

	// Shut for half of each cycle; in the other half the door slides up to 4 units and back.
	void Update () {
		transform.localPosition = transform.up*Mathf.Lerp(0,4,Mathf.Sin(Time.time*mSpeed/57.3f));
	}
}
