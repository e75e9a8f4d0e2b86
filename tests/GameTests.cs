using System;
using UnityEngine;
using Xunit;

// One class, as the stand-in's scene is shared; each test loads the example's scene anew.
public class GameTests
{
	PlayerControl player;
	float startTime;

	public GameTests()
	{
		Game.Load();
		startTime = Time.time;
		player = GameObject.Find("CardboardMain").GetComponent<PlayerControl>();
	}

	static void Run(float seconds)
	{
		// The frame count is the seconds divided by deltaTime, rounded: 1 s gives 50 frames, 0.04
		// s gives 2 and 2.1 s gives 105.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) MonoBehaviour.Frame();
	}

	/// <summary>
	/// Gives null when a section has no live child besides RootFlag.
	/// </summary>
	static GameObject Trap(GameObject section) => GameObject.scene.Find(g => g.transform.parent == section.transform && g.name != "RootFlag");

	/// <summary>
	/// Rerolls by recursion until the chosen trap carries an AnimationDoor, and never returns if
	/// none ever does.
	/// </summary>
	static AnimationDoor Door(GameObject section)
	{
		section.GetComponent<ManagerTrap>().doRandom();
		return Trap(section).GetComponent<AnimationDoor>() ?? Door(section);
	}

	[Fact]
	public void TheRocketFliesAlongTheGazeSpeedingUpAndScoring()
	{
		Run(1);
		Assert.Equal(Vector3.zero, player.transform.position);
		// With this gaze the expected ratio of x to z is 0.6 / 0.8 = 0.75.
		player.mObjectDirect.forward = new Vector3(0.6f, 0, 0.8f);
		player.LimitSpeed = 5;
		player.startRocket();
		startTime = Time.time;
		Run(1);
		Assert.Equal(4.5f, player.mSpeed, 3);
		Assert.Equal(0.75f, player.transform.position.x / player.transform.position.z, 3);
		Run(2);
		Assert.Equal(5, player.mSpeed);
		// Score text is elapsed seconds times the limit 5, truncated: 3 s gives "15 kM".
		Assert.Equal((int)((Time.time - startTime) * 5f) + " kM", player._Point.text);
		Assert.Equal(1, player.GetComponent<AudioSource>().volume);
		// Pitch expected as 1 + speed × 2 / 50, so 1.2 at speed 5.
		Assert.Equal(1 + 5f * 2 / 50, player.GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void TheLimitRisesWithThePoints()
	{
		player.LimitSpeed = 30;
		player.startRocket();
		// Each case jumps the clock to that many seconds after start and runs two frames; the
		// limit is expected to rise by 10 at 100 s and again at 200 s.
		foreach (var (seconds, speed, limit) in new[] { (99, 30, 30), (100, 30, 40), (199, 40, 40), (200, 40, 50) })
		{
			player.mSpeed = speed;
			Time.time = startTime + seconds;
			Run(0.04f);
			Assert.Equal(limit, player.LimitSpeed);
		}
	}

	[Fact]
	public void ACrashSavesTheBestScoreAndReloads()
	{
		// Resets the best score, which earlier tests may have stored.
		PlayerPrefs.SetInt("OLD_POINT", 0);
		player.startRocket();
		Run(2);
		player.SendMessage("OnTriggerEnter", new Collider());
		Assert.False(player.GetComponent<AudioSource>().isPlaying);
		float z = player.transform.position.z;
		Run(1);
		Assert.Equal(z, player.transform.position.z);
		// Within 2.1 s of this second hit the scene is expected to reload with a new
		// PlayerControl.
		player.SendMessage("OnTriggerEnter", new Collider());
		Run(2.1f);
		PlayerControl reloaded = GameObject.Find("CardboardMain").GetComponent<PlayerControl>();
		Assert.NotSame(player, reloaded);
		Assert.Equal(player._Point.text, PlayerPrefs.GetInt("OLD_POINT", 0) + " kM");
		Run(1.5f);
		Assert.Same(reloaded, GameObject.Find("CardboardMain").GetComponent<PlayerControl>());

		// A stored best that is higher than the new score must survive a crash.
		PlayerPrefs.SetInt("OLD_POINT", 100000);
		reloaded.startRocket();
		reloaded.SendMessage("OnTriggerEnter", new Collider());
		Run(3.1f);
		Assert.Equal(100000, PlayerPrefs.GetInt("OLD_POINT", 0));
	}

	[Fact]
	public void PassedSectionsMoveAheadWithNewTraps()
	{
		var sections = GameObject.scene.FindAll(g => g.name == "Pack");
		var traps = sections.ConvertAll(Trap);
		player.transform.position = new Vector3(0, 0, 121);
		Run(1.1f);
		Assert.Equal(new[] { 240f, 120f }, sections.ConvertAll(s => s.transform.position.z));
		player.transform.position = new Vector3(0, 0, 241);
		Run(1.1f);
		// The second section goes from 120 to 360, a step of 240.
		Assert.Equal(new[] { 240f, 360f }, sections.ConvertAll(s => s.transform.position.z));
		Assert.All(traps, t => Assert.DoesNotContain(t, GameObject.scene));
	}

	[Fact]
	public void ARerollReplacesTheTrap()
	{
		GameObject section = GameObject.Find("Pack");
		GameObject old = Trap(section);
		section.GetComponent<ManagerTrap>().doRandom();
		Assert.DoesNotContain(old, GameObject.scene);
		Assert.Contains(Trap(section).name, new[] { "TRAP_SPACE", "TRAP_DOOR", "TRAP_BOOM" });
		player.mSpeed = 7;
		// At rocket speed 7 a freshly rolled door is expected to cycle at 70.
		Assert.Equal(70, Door(section).mSpeed);
	}

	[Fact]
	public void TheDoorOpensAndShutsAtItsRate()
	{
		AnimationDoor door = Door(GameObject.Find("Pack"));
		door.ConfigStart(90);
		// After 25 frames the clock reads 0.5 s, so the angle is 90 × 0.5 = 45°. sin 45° is 0.707,
		// which the Lerp over 0 to 4 turns into 2.83 along up.
		Time.time = 0;
		Run(0.5f);
		Assert.Equal(Math.Sin(Math.PI / 4) * 4, door.transform.localPosition.y, 2);
	}

	[Fact]
	public void TheBannerButtonFlipsItsLabel()
	{
		LoadBanner banner = GameObject.Find("Banner").GetComponent<LoadBanner>();
		banner.showBanner();
		Assert.Equal("Show Admob", banner._Admob.text);
		banner.showBanner();
		Assert.Equal("Hide Admob", banner._Admob.text);
	}

	[Fact]
	public void TheObjectFloatsAlongItsUp()
	{
		Transform shake = GameObject.Find("Shake").transform;
		Time.time = 1;
		MonoBehaviour.Frame();
		// The frame advances the clock to 1.02 before Update runs, hence sin of the time after the
		// frame.
		Assert.Equal(Math.Sin(Time.time), shake.position.y, 4);
	}
}
