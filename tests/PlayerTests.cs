/*
 * Runs the level's player and orbit camera through frames of held input and checks positions,
 * angles and parents. Two numbers recur: one frame of Mouse X 18 turns the camera by 90 degrees,
 * and forward input moves the player one unit in ten frames.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {

	[Fact]
	public void PlayerWalksWhereTheCameraFacesJumpsLandsAndEscapesToTheMenu () {
		TP_Motor player = Scene.Level();
		// The camera turns to face +x, so the ten forward frames carry the player from its start
		// at (0,1,0) to (1,1,0).
		Input.SetAxis("Mouse X", 18);
		Scene.Run(1);
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Vertical", 1);
		Scene.Run(10);
		Input.SetAxis("Vertical", 0);
		Assert.Equal(new Vector3(1, 1, 0), player.transform.position);

		Input.SetHeld("Jump", true);
		Scene.Run(1);
		Input.SetHeld("Jump", false);
		Scene.Run(20);
		Assert.True(player.transform.position.y > 3);
		Scene.Run(100);
		Assert.Equal(new Vector3(1, 1, 0), player.transform.position);

		// Forward and left at once faces halfway between the camera's facing and its left.
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", -1);
		Scene.Run(1);
		// The camera faces 90 degrees and its left is 0, so halfway between them is 45.
		Assert.Equal(45, player.transform.eulerAngles.y, 2);

		Input.SetHeld("escape", true);
		Scene.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerRidesAPlatformAndLeavesItOnAJumpOrWhenNoneIsBelow () {
		TP_Motor player = Scene.Level();
		Transform platform = Scene.Find("Platform").transform;
		platform.GetComponent<PlatformMovement>().speed = 0.02f;
		// Three frames let the player land and become the platform's child. The parent setter
		// keeps its world position, so it does not jump.
		player.transform.position = platform.position + new Vector3(0, 1.25f, 0);
		Scene.Run(3);
		Assert.Same(platform, player.transform.parent);
		float behind = platform.position.z - player.transform.position.z;
		Scene.Run(50);
		Assert.True(platform.position.z > 0.2f);
		// As a child, the player follows the platform, so the z gap measured before the 50 frames
		// is the same after them.
		Assert.Equal(platform.position.z - behind, player.transform.position.z, 3);

		Input.SetHeld("Jump", true);
		Scene.Run(1);
		Input.SetHeld("Jump", false);
		// Jumping unparents on that same frame, and landing 120 frames later parents it again.
		Assert.Null(player.transform.parent);
		Scene.Run(120);
		Assert.Same(platform, player.transform.parent);

		Input.SetAxis("Horizontal", 1);
		Scene.Run(30);
		// Thirty frames of sideways walking leave nothing below, which clears the parent.
		Assert.Null(player.transform.parent);
	}

	[Fact]
	public void PlayerPushesTheRigidbodyItStandsOn () {
		TP_Motor player = Scene.Level();
		GameObject crate = Levels.Box(Levels.Make("Crate", new Vector3(-5, 0.5f, 0), null), new Vector3(2, 1, 2), false);
		crate.AddComponent<Rigidbody>();
		player.transform.position = new Vector3(-5, 2, 0);
		Scene.Run(3);
		// Standing on the crate gives it a downward velocity.
		Assert.True(crate.rigidbody.velocity.y < 0);
	}

	[Fact]
	public void PlayerStaysWhileTheTextPlaneShowsText () {
		TP_Motor player = Scene.Level();
		player.textPlane.renderer.sharedMaterial = Levels.Material("mission0");
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		Input.SetHeld("Jump", true);
		Scene.Run(10);
		// While the text plane shows a material such as mission0, all input is ignored and the
		// player stays at its start.
		Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
	}

	[Fact]
	public void CameraOrbitsThePlayerWithTheMouse () {
		TP_Motor player = Scene.Level();
		Transform camera = Camera.main.transform;
		Input.SetAxis("Mouse X", 18);
		Input.SetAxis("Mouse Y", -2);
		Scene.Run(1);
		Assert.Equal(90, camera.eulerAngles.y, 2);
		Assert.Equal(30, camera.eulerAngles.x, 2);
		// Yaw 90 and tilt 30 give 5·cos 30° = 4.330127 back along -x and 5·sin 30° = 2.5 up, plus
		// the 1 this line adds, so the camera orbits at a distance of 5.
		Assert.Equal(new Vector3(-4.330127f, 3.5f, 0), camera.position - player.transform.position + new Vector3(0, 1, 0));
	}

	[Fact]
	public void CameraTiltAndDistanceStayInTheirLimits () {
		Scene.Level();
		TP_Camera orbit = Camera.main.GetComponent<TP_Camera>();
		Input.SetAxis("Mouse Y", -100);
		Input.SetAxis("Mouse ScrollWheel", 100);
		Scene.Run(1);
		// Huge input is clamped, stopping the tilt at yMaxLimit and the distance at distanceMin.
		Assert.Equal(orbit.yMaxLimit, Camera.main.transform.eulerAngles.x, 2);
		Assert.Equal(orbit.distanceMin, orbit.distance);
		Input.SetAxis("Mouse Y", 100);
		Input.SetAxis("Mouse ScrollWheel", -100);
		Scene.Run(1);
		// eulerAngles reports the negative lower tilt limit as 360 plus that limit.
		Assert.Equal(360 + orbit.yMinLimit, Camera.main.transform.eulerAngles.x, 2);
		Assert.Equal(orbit.distanceMax, orbit.distance);
	}

	[Fact]
	public void CameraHoldsStillWhileMoveIsFalse () {
		TP_Motor player = Scene.Level();
		Camera.main.GetComponent<TP_Camera>().move = false;
		Vector3 before = Camera.main.transform.position;
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Mouse X", 5);
		Scene.Run(10);
		Assert.Equal(before, Camera.main.transform.position);
		// The player still moves one unit in ten frames while the camera ignores both it and the
		// mouse.
		Assert.Equal(1, player.transform.position.z, 3);
	}

	[Fact]
	public void ClampAngleWrapsBy360ThenClamps () {
		// 725 loses 720 and gives 5. -400 gains 360 to give -40, which clamps to -20. 300 already
		// lies within ±360, so it is not shifted to -60 and clamps to 80.
		Assert.Equal(5, Helper.ClampAngle(725, -20, 80));
		Assert.Equal(-20, Helper.ClampAngle(-400, -20, 80));
		Assert.Equal(80, Helper.ClampAngle(300, -20, 80));
	}

	[Fact]
	public void NearestFrameToThePlayerShowsOnTheCylindersElseOnlyFrame400 () {
		TP_Motor player = Scene.Level();
		Scene.Frame("Frame_100", new Vector3(0, 2, -3.5f));
		GameObject frame = Scene.Frame("Frame_200", new Vector3(0, 2, -1.5f));
		// The player at (0,1,0) is about 1.8 from Frame_200 and 3.6 from Frame_100. So the nearer
		// Frame_200 fills the nine cylinders, and Frame_400 is hidden.
		Scene.Run(1);
		Transform cylinder = player.transform.Find("Cylinder");
		Assert.False(player.transform.Find("Frame_400").Find("leftarm_a").renderer.enabled);
		for (int i = 1; i <= 9; i++) {
			Assert.True(cylinder.Find("Cylinder" + i).renderer.enabled);
			Assert.Same(frame.transform.Find("Frame_200_" + i).renderer.sharedMaterial, cylinder.Find("Cylinder" + i).renderer.sharedMaterial);
		}

		Object.Destroy(Scene.Find("Frame_100"));
		Object.Destroy(frame);
		Scene.Run(2);
		Assert.True(player.transform.Find("Frame_400").Find("leftarm_a").renderer.enabled);
		Assert.False(cylinder.Find("Cylinder1").renderer.enabled);
	}

	[Fact]
	public void StandingCharactersShowFramesAndHandTheirStillnessToTheirAnimation () {
		Scene.Clear();
		Levels.Make("Camera", new Vector3(0, 1, -5), null).AddComponent<Camera>();
		GameObject assets;
		GameObject cat = Levels.Character("Cat", new Vector3(-3, 1, 0), out assets);
		cat.AddComponent<Animation_Cat>().gameObjectAssetPath = assets;
		cat.AddComponent<TP_Motor_Cat>();
		GameObject james = Levels.Character("James", new Vector3(3, 1, 0), out assets);
		james.AddComponent<Animation_James>().gameObjectAssetPath = assets;
		james.AddComponent<TP_Motor_James_Standing>();
		GameObject frame = Scene.Frame("Frame_100", new Vector3(0, 1, -2));
		frame.transform.localScale = new Vector3(8, 4, 0.2f);
		foreach (GameObject character in new GameObject[] { cat, james }) {
			character.transform.Find("Frame_400").Find("leftarm_a").renderer.sharedMaterial = Levels.Material("leftarm5");
		}
		// Three frames set both standing characters back to leftarm0 and show the frame in front
		// of them on their cylinders.
		Scene.Run(3);
		foreach (GameObject character in new GameObject[] { cat, james }) {
			Assert.Equal("leftarm0", character.transform.Find("Frame_400").Find("leftarm_a").renderer.sharedMaterial.name);
			Assert.Same(frame.transform.Find("Frame_100_9").renderer.sharedMaterial, character.transform.Find("Cylinder").Find("Cylinder9").renderer.sharedMaterial);
		}
	}
}
