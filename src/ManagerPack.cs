/*
 * Recycles two track packs so that they leapfrog ahead of this object. Start takes the scene pack
 * holding mObjectFlag as the first to recycle, then spawns a second pack at z 120. Each time the
 * watched flag is passed, the pack behind moves to the next z slot, its traps are rerolled, and
 * the two packs swap roles.
 */
using UnityEngine;

public class ManagerPack : MonoBehaviour {

	private const float positionY = 1.875f;
	public Transform mObjectFlag;
	private Transform packNext;
	private Transform packNextFlag;
	private Transform packDestroy;
	public GameObject prefabPack;

	private float timeCreate;
	private int distance = 120;

	void Start () {
		// This must run before createNewPack, which overwrites mObjectFlag with the new pack's
		// flag.
		packDestroy = mObjectFlag.parent;
		createNewPack();
	}

	void createNewPack()
	{
		packNext = (Instantiate( prefabPack, new Vector3(0, positionY, distance),  Quaternion.identity ) as GameObject).transform;
		mObjectFlag = packNext.FindChild("RootFlag");
		distance+= 120;
	}

	void Update () {
		// The one-second gap keeps a single crossing from triggering two recycles.
		if(transform.position.z>mObjectFlag.position.z && Time.time-timeCreate>1) {
			
			Transform temp = packDestroy;
			ManagerTrap[] traps;
			
			packDestroy.position = new Vector3(0, positionY, distance);
			traps = packDestroy.GetComponents<ManagerTrap>();
			
			for(int i=0; i<traps.Length; i++) {
				traps[i].doRandom();
			}		
			
			packNext =  mObjectFlag.parent;
			packDestroy = packNext ;
			// Example: the start pack moves to 240, and its flag becomes the next one to watch.
			mObjectFlag = temp.FindChild("RootFlag");
		
			distance+=120;
			timeCreate = Time.time;
		}
	}
}
