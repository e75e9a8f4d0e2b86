// Does the engine's part: builds in code the scene that the editor held, then plays it as a person would.
using System;
using static System.Console;
using UnityEngine;
using UnityEngine.UI;
using static ManagerTrap.TypeTrap;

/// <summary>
/// Load must run before any scene lookup: Load swaps in this file's builder and runs one frame, and
/// Main and the tests then find objects by the names given in Scene.
/// </summary>
public static class Game
{
	/// <summary>
	/// LoadLevel empties GameObject.scene and calls Application.build directly, so build has to be
	/// assigned first. The single Frame then runs Start and then Update once on every script in the
	/// new scene.
	/// </summary>
	public static void Load()
	{
		Application.build = Scene;
		Application.LoadLevel(0);
		MonoBehaviour.Frame();
	}

	static void Scene()
	{
		GameObject player = new("CardboardMain");
		player.AddComponent<AudioSource>();
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.mObjectDirect = new GameObject("Head").transform;
		control._Point = new GameObject("Point").AddComponent<Text>();
		control.mClipDie = new AudioClip();
		ManagerPack manager = player.AddComponent<ManagerPack>();
		// Made with live false, this template stays out of GameObject.scene, so Frame never runs
		// its scripts; only copies made by Instantiate join the scene.
		GameObject pack = manager.prefabPack = new("Pack", false);
		// RootFlag is a child of the template so that Instantiate, which copies children
		// recursively, gives every copy its own RootFlag.
		new GameObject("RootFlag", false).transform.parent = pack.transform;
		ManagerTrap traps = pack.AddComponent<ManagerTrap>();
		// ConvertAll keeps this order in listTrap, so index 1 is the TRAP_DOOR object, which is
		// why the next-but-one line puts AnimationDoor there.
		traps.listTypeTrap = new[] { TRAP_SPACE, TRAP_DOOR, TRAP_BOOM, TRAP_SPACE };
		traps.listTrap = Array.ConvertAll(traps.listTypeTrap, t => new GameObject(t.ToString(), false));
		traps.listTrap[1].AddComponent<AnimationDoor>();
		// This live copy at the origin is the scene's first "Pack"; FindChild looks only among its
		// direct children.
		manager.mObjectFlag = ((GameObject)GameObject.Instantiate(pack, Vector3.zero, Quaternion.identity)).transform.FindChild("RootFlag");
		new GameObject("Banner").AddComponent<LoadBanner>()._Admob = new GameObject("Label").AddComponent<Text>();
		new GameObject("Shake").AddComponent<ShakeObject>();
		WriteLine("Level " + Application.loadedLevel + " loaded");
	}

	static void Main()
	{
		Load();
		LoadBanner banner = GameObject.Find("Banner").GetComponent<LoadBanner>();
		banner.showBanner();
		WriteLine("Banner button: " + banner._Admob.text);
		banner.showBanner();
		WriteLine("Banner button: " + banner._Admob.text);
		PlayerControl player = GameObject.Find("CardboardMain").GetComponent<PlayerControl>();
		player.startRocket();
		// 50 frames of 0.02 s make one simulated second, so the loop covers 30 seconds.
		for (int second = 1; second <= 30; second++)
		{
			for (int i = 0; i < 50; i++) MonoBehaviour.Frame();
			WriteLine($"{second}s: score {player._Point.text}, rocket z {player.transform.position.z:F1}, speed {player.mSpeed:F1}, sections z "
				+ string.Join(" ", GameObject.scene.FindAll(g => g.name == "Pack").ConvertAll(g => g.transform.position.z)));
		}
		WriteLine("The rocket hits a trap");
		// Call finds only non-public methods, so this reaches only a non-public OnTriggerEnter.
		player.SendMessage("OnTriggerEnter", new Collider());
		// 150 frames are three more simulated seconds before the stored best score is read.
		for (int i = 0; i < 150; i++) MonoBehaviour.Frame();
		WriteLine("Best score: " + PlayerPrefs.GetInt("OLD_POINT", 0));
	}
}
