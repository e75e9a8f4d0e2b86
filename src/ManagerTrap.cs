/*
 * Replaces this object's trap with a random one each time doRandom runs, both at Start and when
 * ManagerPack recycles the pack. It destroys the previous trap and picks an index from 0 to 3.
 * That index is read from both listTypeTrap and listTrap, so each array needs at least four
 * entries. Space and boom traps are parented here and offset randomly within radius 2. Door traps
 * sit at the local origin.
 */
using UnityEngine;

public class ManagerTrap : MonoBehaviour {
	
	private PlayerControl mPlayer;
	public enum TypeTrap { TRAP_SPACE, TRAP_DOOR, TRAP_BOOM }
	
	public TypeTrap[] listTypeTrap;
	public GameObject[] listTrap;
	
	private GameObject tempTrap;
	void Start () {
		 doRandom();
	}

	public void doRandom()
	{
		if(tempTrap!=null) {
			Destroy(tempTrap);
		}
		mPlayer = GameObject.Find("CardboardMain").GetComponent<PlayerControl>();
		
		// The integer Random.Range excludes its upper bound, so this returns 0 to 3.
		int itemIndex = Random.Range(0, 4);
		switch(listTypeTrap[itemIndex]) {
			case TypeTrap.TRAP_BOOM:
				tempTrap =  Instantiate(listTrap[itemIndex], Vector3.zero, Quaternion.identity) as GameObject;
				tempTrap.transform.parent = this.transform;
				tempTrap.transform.localPosition = Vector3.zero;
				tempTrap.transform.localPosition = (Random.insideUnitSphere*2);
				tempTrap.transform.localRotation = Quaternion.identity;
				break;
			case TypeTrap.TRAP_DOOR:
				tempTrap =  Instantiate(listTrap[itemIndex], Vector3.zero, Quaternion.identity) as GameObject;
				tempTrap.transform.parent = this.transform;
				tempTrap.transform.localPosition = Vector3.zero;
				tempTrap.transform.localRotation = Quaternion.identity;
				AnimationDoor mDoor = tempTrap.GetComponent<AnimationDoor>();
				// The door is configured from the player's current speed, so a speed of 4 gives
				// 40.
				mDoor.ConfigStart(mPlayer.mSpeed*10);
				break;
			case TypeTrap.TRAP_SPACE:
				tempTrap =  Instantiate(listTrap[itemIndex], Vector3.zero, Quaternion.identity) as GameObject;
				tempTrap.transform.parent = this.transform;
				tempTrap.transform.localPosition = Vector3.zero;
				tempTrap.transform.localPosition = (Random.insideUnitSphere*2);
				tempTrap.transform.localRotation = Quaternion.identity;
				break;
			default:
				break;
		}	
	}
	void Update () {	
	}
}
