/*
 * Shared by the tests: a clean scene in a level that example/ builds, frames through the player
 * loop, and the few objects the tests add.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene {

	// Drops the last test's objects, assets and input, then loads the level ("Empty" holds nothing).
	public static void Clear (string level = "Empty") {
		foreach (Object gameObject in Resources.FindObjectsOfTypeAll(typeof(GameObject))) {
			Object.Destroy(gameObject);
		}
		foreach (string name in new string[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Mouse ScrollWheel", "Jump", "Fire1", "escape" }) {
			Input.SetAxis(name, 0);
			Input.SetHeld(name, false);
		}
		Levels.Register();
		Application.levels["Empty"] = delegate { };
		// A background load that the last test left running ends within four frames.
		Run(4);
		Application.LoadLevel(level);
		PlayerLoop.Frame(0);
		Resources.UnloadUnusedAssets();
	}

	// "Level01-1.01", settled for five frames; returns its player.
	public static TP_Motor Level () {
		Clear("Level01-1.01");
		Run(5);
		return TP_Motor.Instance;
	}

	public static void Run (int frames, float deltaTime = 0.02f) {
		for (int i = 0; i < frames; i++) {
			PlayerLoop.Frame(deltaTime);
		}
	}

	public static GameObject Find (string name) {
		return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().First(o => o.name == name);
	}

	public static Transform[] Children (GameObject parent) {
		return parent.transform.Cast<Transform>().ToArray();
	}

	public static GameObject Shown (string name, string material) {
		return Levels.Show(Levels.Make(name, Vector3.zero, null), Levels.Material(material));
	}

	public static List<Material> Materials (params string[] names) {
		return names.Select(Levels.Material).ToList();
	}

	public static GameObject Trigger (string name, Vector3 position) {
		return Levels.Box(Levels.Make(name, position, null), new Vector3(2, 2, 2), true);
	}

	// Walks a character controller into the trigger, as a player would.
	public static void Enter (GameObject trigger) {
		Run(1);
		GameObject visitor = Levels.Make("Visitor", trigger.transform.position + new Vector3(0, 0, -5), null);
		visitor.AddComponent<CharacterController>().Move(new Vector3(0, 0, 5));
	}

	// A layer-20 frame with its pieces Name_1..9, each with a material of its own.
	public static GameObject Frame (string name, Vector3 position) {
		GameObject frame = Levels.Box(Levels.Make(name, position, null), new Vector3(4, 4, 0.2f), false);
		frame.layer = 20;
		for (int i = 1; i <= 9; i++) {
			Levels.Show(Levels.Make(name + "_" + i, position, frame.transform), Levels.Material(name + "_" + i));
		}
		return frame;
	}
}
