/*
 * The levels that the scripts load by name, built in code as a level made in the editor would hold
 * them. Materials and textures are blank placeholders, named as the scripts need them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Levels {

	/// <summary>
	/// Body part names. Their order must match the lists array in Character (left arm, right arm,
	/// left leg, right leg, face), because both are walked by the same index.
	/// </summary>
	static readonly string[] parts = { "leftarm", "rightarm", "leftleg", "rightleg", "face" };

	/// <summary>
	/// This must run before the first load. A level name with no entry here is logged and not
	/// loaded, and the current scene stays in place.
	/// </summary>
	public static void Register () {
		Application.levels["MainMenu"] = MainMenu;
		Application.levels["LoadingScreen"] = LoadingScreen;
		Application.levels["Level01-1.01"] = Level;
	}

	static void MainMenu () {
		GameObject menu = Make("Menu", Vector3.zero, null);
		menu.AddComponent<ParticleSystem>();
		menu.AddComponent<MainMenuGUI>();
	}

	static void LoadingScreen () {
		Make("Loading", Vector3.zero, null).AddComponent<Loading1>();
	}

	static void Level () {
		// A scale of 20 by 1 by 40 centred at y -0.5 puts the ground's top face at y 0. The box is
		// solid, so the character controller stops on it.
		Box(Make("Ground", new Vector3(0, -0.5f, 0), null), new Vector3(20, 1, 40), false);
		// The top face sits at -0.25 + 0.25 = 0, level with the ground. PlatformMovement gets the
		// platform's own start and an end 12 units further along z.
		GameObject platform = Box(Make("Platform", new Vector3(14, -0.25f, 0), null), new Vector3(4, 0.5f, 4), false);
		PlatformMovement movement = platform.AddComponent<PlatformMovement>();
		movement.startPosition = platform.transform.position;
		movement.endPosition = new Vector3(14, -0.25f, 12);

		GameObject camera = Make("Main Camera", new Vector3(0, 3, -5), null);
		// TP_Camera's Start reads these angles, so its tilt starts at 20 degrees down and its turn
		// around y starts at 0.
		camera.transform.rotation = Quaternion.Euler(20, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<TP_Camera>();
		GameObject text = Show(Make("MissionText", camera.transform.position, camera.transform), Material("transparent"));
		GameObject instructions = Show(Make("MissionInstructions", camera.transform.position, camera.transform), Material("transparent"));
		GameObject fade = Show(Make("FadeToBlack", camera.transform.position, camera.transform), Material("black"));
		// Material returns a new material on each call, so making this one opaque black changes
		// only the fade plane.
		fade.renderer.sharedMaterial.color = new Color(0, 0, 0, 1);

		// At y 1, the controller's box, with a half height of 1, rests with its bottom on the
		// ground's top at 0.
		Player(new Vector3(0, 1, 0), text);

		GameObject mission = Box(Make("Mission", new Vector3(0, 1, 6), null), new Vector3(4, 2, 1), true);
		mission.AddComponent<AudioSource>();
		LevelMissionTemplate template = mission.AddComponent<LevelMissionTemplate>();
		// Builds two index-aligned lists: mission0 pairs with instructions0, mission1 with
		// instructions1, and transparent stays transparent in both because Replace finds no
		// "mission" in it.
		foreach (string entry in new string[] { "mission0", "mission1", "transparent" }) {
			template.sceneText.Add(Material(entry));
			template.sceneInstructions.Add(Material(entry.Replace("mission", "instructions")));
		}
		AudioClip clip = new AudioClip();
		clip.name = "mission0";
		template.sceneAudio.Add(clip);
		template.sceneTextOutput = text;
		template.sceneInstructionsOutput = instructions;

		EndLevelTrigger end = Box(Make("LevelEnd", new Vector3(0, 1, 16), null), new Vector3(8, 2, 1), true).AddComponent<EndLevelTrigger>();
		end.fadeToBlack = fade;
		end.beginAnimationSpeed = 255;
		end.endAnimationSpeed = 255;
	}

	public static GameObject Player (Vector3 position, GameObject textPlane) {
		GameObject assets;
		GameObject player = Character("Player", position, out assets);
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation_James>().gameObjectAssetPath = assets;
		player.AddComponent<TP_Motor>().textPlane = textPlane;
		return player;
	}

	// A character as the frame display and the animations read it: the layer-20 "Frame_400" with its
	// CharacterBody and parts, "Cylinder" with Cylinder1..9, and an asset tree of the parts' frames.
	public static GameObject Character (string name, Vector3 position, out GameObject assets) {
		GameObject character = Make(name, position, null);
		assets = Make(name + " Assets", position, null);
		Transform frames = Make("a", position, Make("Frame_400", position, assets.transform).transform).transform;
		GameObject frame = Make("Frame_400", position, character.transform);
		frame.layer = 20;
		CharacterBody body = frame.AddComponent<CharacterBody>();
		List<GameObject>[] lists = { body.leftArm, body.rightArm, body.leftLeg, body.rightLeg, body.face };
		for (int i = 0; i < parts.Length; i++) {
			// f runs from 0 to 8, so each part gets nine frames, such as leftarm0 to leftarm8,
			// each with a material of the same name.
			for (int f = 0; f <= 8; f++) {
				Show(Make(parts[i] + f, position, frames), Material(parts[i] + f));
			}
			// The shown part, such as leftarm_a, takes frame 0's material by finding partname0
			// under "a", so the loop above must have made it first. Both renderers share that one
			// material.
			lists[i].Add(Show(Make(parts[i] + "_a", position, frame.transform), frames.Find(parts[i] + 0).renderer.sharedMaterial));
		}
		Transform cylinder = Make("Cylinder", position, character.transform).transform;
		// The Cylinder children count from 1 to 9, while the part frames start at 0.
		for (int i = 1; i <= 9; i++) {
			Show(Make("Cylinder" + i, position, cylinder), Material("transparent"));
		}
		return character;
	}

	public static GameObject Make (string name, Vector3 position, Transform parent) {
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.position = position;
		return made;
	}

	public static GameObject Box (GameObject box, Vector3 scale, bool isTrigger) {
		box.transform.localScale = scale;
		box.AddComponent<BoxCollider>().isTrigger = isTrigger;
		return box;
	}

	public static GameObject Show (GameObject shown, Material material) {
		shown.AddComponent<MeshRenderer>().sharedMaterial = material;
		return shown;
	}

	// A blank material whose texture has the same name.
	public static Material Material (string name) {
		Material material = new Material();
		material.name = name;
		material.mainTexture = new Texture2D(1, 1);
		material.mainTexture.name = name;
		return material;
	}
}
