/*
 * Runs frames of the scene and reads material names to check the frame-swapping animations: the
 * player's and the cat's body parts, random and cycling materials, a scrolling texture, and
 * turning or rising decor. Frames last 0.02 s unless a test passes its own length to Scene.Run.
 */
using UnityEngine;
using Xunit;

public class AnimationTests {

	/// <summary>
	/// Reads the material name on one part under the player's Frame_400 body.
	/// </summary>
	static string Shown (TP_Motor player, string part) {
		return player.transform.Find("Frame_400").Find(part).renderer.sharedMaterial.name;
	}

	[Fact]
	public void JamesShowsIdleWalkingRisingAndFallingFrames () {
		TP_Motor player = Scene.Level();
		Assert.Equal("leftarm0", Shown(player, "leftarm_a"));
		Assert.Matches("^face[0-2]$", Shown(player, "face_a"));

		// Three frames of forward input take James out of idle, so the arm shows a walking frame
		// and the face settles on face0.
		Input.SetAxis("Vertical", 1);
		Scene.Run(3);
		Input.SetAxis("Vertical", 0);
		Assert.Matches("^leftarm[1-8]$", Shown(player, "leftarm_a"));
		Assert.Equal("face0", Shown(player, "face_a"));

		// Jump is held for one frame. The pairs asserted 30 frames later and then 50 frames after
		// that are the rising and the falling arm frames.
		Input.SetHeld("Jump", true);
		Scene.Run(1);
		Input.SetHeld("Jump", false);
		Scene.Run(30);
		Assert.Equal("leftarm8", Shown(player, "leftarm_a"));
		Assert.Equal("rightarm1", Shown(player, "rightarm_a"));
		Scene.Run(50);
		Assert.Equal("leftarm2", Shown(player, "leftarm_a"));
		Assert.Equal("rightarm7", Shown(player, "rightarm_a"));
	}

	[Fact]
	public void CatShowsIdleFramesWithWindAndSkipsFramesItsTreeLacks () {
		Scene.Clear();
		Levels.Make("Camera", new Vector3(0, 1, -5), null).AddComponent<Camera>();
		GameObject assets;
		GameObject cat = Levels.Character("Cat", new Vector3(0, 1, 0), out assets);
		cat.AddComponent<Animation_Cat>().gameObjectAssetPath = assets;
		cat.AddComponent<TP_Motor_Cat>();
		Transform body = cat.transform.Find("Frame_400");
		body.GetComponent<CharacterBody>().wind = 4;
		// With leftarm0 gone from the assets tree, the left arm keeps the leftarm5 set below,
		// while the face and the right arm move to idle frames.
		Object.Destroy(assets.transform.Find("Frame_400").Find("a").Find("leftarm0").gameObject);
		foreach (string part in new string[] { "leftarm", "rightarm", "face" }) {
			body.Find(part + "_a").renderer.sharedMaterial = Levels.Material(part + "5");
		}
		Scene.Run(3);
		Assert.Equal("leftarm5", body.Find("leftarm_a").renderer.sharedMaterial.name);
		Assert.Equal("face0", body.Find("face_a").renderer.sharedMaterial.name);
		Assert.Matches("^rightarm[0-2]$", body.Find("rightarm_a").renderer.sharedMaterial.name);
	}

	[Fact]
	public void GrassPicksARandomMaterialAndSwitchAnimationCyclesInOrder () {
		Scene.Clear();
		GameObject grass = Scene.Shown("Grass", "start");
		Animation_Grass pick = grass.AddComponent<Animation_Grass>();
		pick.textures = Scene.Materials("grass0", "grass1");
		GameObject sign = Scene.Shown("Sign", "start");
		SwitchAnimation cycle = sign.AddComponent<SwitchAnimation>();
		cycle.animatedMaterials = Scene.Materials("sign0", "sign1", "sign2");
		cycle.timeLimit = 0.05f;
		// One 0.09 s frame is past the 0.05 s limit and steps sign0 to sign1. Two more frames step
		// to sign2 and then wrap back to sign0.
		Scene.Run(1, 0.09f);
		Assert.Contains(grass.renderer.sharedMaterial, pick.textures);
		Assert.Equal("sign1", sign.renderer.sharedMaterial.name);
		Scene.Run(2, 0.09f);
		Assert.Equal("sign0", sign.renderer.sharedMaterial.name);
	}

	[Fact]
	public void WaterfallScrollsItsTexture () {
		Scene.Clear();
		GameObject waterfall = Scene.Shown("Waterfall", "water");
		waterfall.AddComponent<Waterfall_Animation>();
		Scene.Run(3);
		// Three default frames add up to 0.06 s, in which the y offset reaches 0.03.
		Assert.Equal(0.03f, waterfall.renderer.sharedMaterial.mainTextureOffset.y, 5);
	}

	[Fact]
	public void DecorTurnsAroundYAndZAndRises () {
		Scene.Clear();
		Levels.Make("Turning", Vector3.zero, null).AddComponent<Rotate_Me>().rotateSpeed = 30;
		Levels.Make("Rolling", Vector3.zero, null).AddComponent<RotateMe2>().rotateSpeed = 30;
		Levels.Make("Rising", Vector3.zero, null).AddComponent<GoUp>();
		// Two frames at a speed of 30 give 60 degrees, so the speed counts per frame; counted per
		// second over these 0.04 s it would give 1.2.
		Scene.Run(2);
		Assert.Equal(new Vector3(0, 60, 0), Scene.Find("Turning").transform.eulerAngles);
		Assert.Equal(new Vector3(0, 0, 60), Scene.Find("Rolling").transform.eulerAngles);
		Assert.Equal(0.1f, Scene.Find("Rising").transform.position.y, 5);
	}
}
