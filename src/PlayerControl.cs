/*
 * Moves the player along mObjectDirect.forward once startRocket runs. Speed rises toward
 * LimitSpeed, the engine sound fades in and rises in pitch, and the distance score is shown. The
 * first trigger contact stops the run, and after three seconds the level reloads, keeping the best
 * score in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {
	
	public Transform mObjectDirect;
	public AudioClip mClipDie;

	private float collisionRadius = 0.2f;
	public float mSpeed = 4.0f;
	public float LimitSpeed = 25f;
	private bool _IsStop = true;

	private bool isDie;

	public Text _Point;

	private float _CountTime;
	private int _ValuePoint;
	private AudioSource _Audio;
	private float _SpeedVolum;


	void Start () {
		_Audio = GetComponent<AudioSource>();
		isDie = false;
	}

	public void startRocket()
	{
		_Audio.loop = true;
		_Audio.volume = 0;
		_Audio.Play();
		_CountTime = Time.time;
		_IsStop = false;
	}
	
	void Update () {

		// Nothing moves or scores until startRocket clears _IsStop.
		if(isDie || _IsStop) return;

		// The volume ramps up by 0.5 each second, so it reaches full volume after 2 seconds.
		_SpeedVolum += Time.deltaTime * 0.5f;
		if(_SpeedVolum<= 1)
		{
			_Audio.volume = _SpeedVolum;
		}
		else{
			_Audio.volume = 1;
		}
		// Example: a speed of 4 gives a pitch of 1.16.
		_Audio.pitch = 1+(mSpeed * 2)/50;

		mSpeed+=Time.deltaTime*0.5f;
		if(mSpeed>LimitSpeed) {
			mSpeed = LimitSpeed;
		}

		// The cap rises only from exactly 30 to 40, and from 40 to 50, at the given scores.
		if(_ValuePoint >= 3000 && LimitSpeed == 30)
		{
			LimitSpeed = 40;
		}
		else if(_ValuePoint >= 8000 && LimitSpeed == 40)
		{
			LimitSpeed = 50;
		}

		// The score is elapsed time times current speed, so 10 s at speed 9 gives 90.
		_ValuePoint = (int)((Time.time - _CountTime) * mSpeed);
		_Point.text = _ValuePoint + " kM";

		transform.position = transform.position+(mObjectDirect.forward*mSpeed*Time.deltaTime);
	}
	

	void OnTriggerEnter(Collider other) 
	{	
		// isDie makes the death handling run only once per run.
		if(!isDie) {
			_Audio.Stop();
			AudioSource.PlayClipAtPoint(mClipDie, transform.position);
			isDie = true;
			Invoke("reloadLevel",3f);
		}
	}

	void reloadLevel() 
	{
		int oldPoint = PlayerPrefs.GetInt("OLD_POINT", 0);
		if(oldPoint<_ValuePoint)
		{
			PlayerPrefs.SetInt("OLD_POINT", _ValuePoint);
		}
		Application.LoadLevel(Application.loadedLevel);
	}

	void OnDrawGizmosSelected() 
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position, collisionRadius );	
	}
}
