/*
 * Checks the triggers and missions: a moving platform, boxes that change music, clear children or
 * remove themselves, level end and restart, and mission templates that page through materials. The
 * helpers place the player just short of a trigger, build mission templates on fresh planes, and
 * press Fire1 for exactly one frame after a released wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TriggerTests {

	[Fact]
	public void PlatformGoesBackAndForthReportingEachStep () {
		Scene.Clear();
		PlatformMovement platform = Levels.Make("Platform", Vector3.zero, null).AddComponent<PlatformMovement>();
		platform.endPosition = new Vector3(0, 0, 1);
		platform.speed = 1;
		// difference reports the platform's last step in z. The test expects its sign to flip from
		// -0.02 to 0.02 and back as the platform goes back and forth.
		Scene.Run(26);
		Assert.Equal(new Vector3(0, 0, 0.5f), platform.transform.position);
		Assert.Equal(new Vector3(0, 0, -0.02f), platform.difference);
		Scene.Run(35);
		Assert.Equal(new Vector3(0, 0, 0.02f), platform.difference);
		Scene.Run(50);
		Assert.True(platform.transform.position.z < 0.5f);
		Assert.Equal(new Vector3(0, 0, -0.02f), platform.difference);
	}

	[Fact]
	public void MusicTriggerPlaysItsNewClip () {
		Scene.Clear();
		GameObject trigger = Scene.Trigger("Music", Vector3.zero);
		AudioSource source = trigger.AddComponent<AudioSource>();
		ChangeMusicTrigger change = trigger.AddComponent<ChangeMusicTrigger>();
		change.newClip = new AudioClip();
		// On entry, the trigger's audio source takes the new clip and plays it.
		Scene.Enter(trigger);
		Assert.Same(change.newClip, source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void ClearingTriggerShrinksAndDestroysTheChildrenOneByOne () {
		Scene.Clear();
		GameObject parent = Levels.Make("Parent", new Vector3(10, 0, 0), null);
		foreach (string name in new string[] { "A", "B" }) {
			Levels.Make(name, parent.transform.position, parent.transform).transform.localScale = new Vector3(2, 2, 2);
		}
		GameObject trigger = Scene.Trigger("Clear", Vector3.zero);
		trigger.AddComponent<DestroyAllChildren>().destroyChildrenOfThis = parent;
		// Five frames before entry leave the children at scale 2, so the clearing starts only on
		// entry. After that, every four frames remove one child, A first.
		Scene.Run(5);
		Assert.Equal(2, Scene.Children(parent)[0].localScale.x);
		Scene.Enter(trigger);
		Scene.Run(4);
		Assert.Equal(new string[] { "B" }, Scene.Children(parent).Select(child => child.name));
		Scene.Run(4);
		Assert.Empty(Scene.Children(parent));
	}

	[Fact]
	public void VanishingObjectDestroysItselfOnEntry () {
		Scene.Clear();
		GameObject trigger = Scene.Trigger("Vanishing", Vector3.zero);
		trigger.AddComponent<DisappearOntrigger>();
		Scene.Enter(trigger);
		Scene.Run(1);
		Assert.DoesNotContain(trigger, Resources.FindObjectsOfTypeAll(typeof(GameObject)));
	}

	// The player, placed just short of a trigger at z, takes one frame's step into it.
	static void WalkIn (TP_Motor player, float z, float vertical) {
		// Forward input moves the player about a tenth of a unit per frame along the camera's
		// facing, which is +z at the level start. A negative vertical value moves it backwards, so
		// one frame carries it from just short of the trigger into it.
		player.transform.position = new Vector3(0, 1, z);
		Input.SetAxis("Vertical", vertical);
		Scene.Run(1);
		Input.SetAxis("Vertical", 0);
	}

	[Fact]
	public void LevelEndFadesInThenOnEntryFreezesTheCameraFadesOutAndLoadsTheLoadingScreen () {
		TP_Motor player = Scene.Level();
		GameObject fade = Scene.Find("FadeToBlack");
		Assert.True(fade.activeSelf);
		Scene.Run(45);
		Assert.False(fade.activeSelf);

		// Entry freezes the camera and shows the overlay again. 47 frames later the overlay is
		// opaque, but the level is unchanged; the loading screen arrives four frames after that,
		// once the background load is done.
		WalkIn(player, 14.95f, 1);
		Assert.False(Camera.main.GetComponent<TP_Camera>().move);
		Assert.True(fade.activeSelf);
		Scene.Run(47);
		Assert.Equal(1, fade.renderer.sharedMaterial.color.a, 1);
		Assert.Equal("Level01-1.01", Application.loadedLevelName);
		Scene.Run(4);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
	}

	// The level's player walks into a restart trigger that fades the given overlay.
	static TP_Motor EnterRestart (GameObject fade) {
		TP_Motor player = TP_Motor.Instance;
		// The box sits behind the player's start, so the walk into it is backwards from z -1.95.
		RestartLevelTrigger restart = Levels.Box(Levels.Make("Restart", new Vector3(0, 1, -3), null), new Vector3(4, 2, 1), true).AddComponent<RestartLevelTrigger>();
		restart.fadeToBlack = fade;
		restart.endAnimationSpeed = 255;
		WalkIn(player, -1.95f, -1);
		Assert.False(Camera.main.GetComponent<TP_Camera>().move);
		return player;
	}

	/// <summary>
	/// After 52 frames, the same level is loaded anew: the old player is gone and exactly one new
	/// TP_Motor exists.
	/// </summary>
	static void AssertReloaded (TP_Motor player) {
		Scene.Run(52);
		Assert.Equal("Level01-1.01", Application.loadedLevelName);
		Assert.DoesNotContain(player, Resources.FindObjectsOfTypeAll(typeof(TP_Motor)));
		Assert.Single(Resources.FindObjectsOfTypeAll(typeof(TP_Motor)));
	}

	[Fact]
	public void RestartTriggerFreezesTheCameraFadesOutAndReloadsTheLoadedLevelWithOrWithoutAnOverlay () {
		Scene.Level();
		GameObject fade = Scene.Shown("Restart fade", "black");
		fade.SetActive(false);
		TP_Motor player = EnterRestart(fade);
		Assert.True(fade.activeSelf);
		AssertReloaded(player);
		AssertReloaded(EnterRestart(null));
	}

	// The level's player walks into its mission trigger.
	static TP_Motor EnterMission () {
		TP_Motor player = Scene.Level();
		WalkIn(player, 4.95f, 1);
		return player;
	}

	/// <summary>
	/// Fire1 stays up for releasedFrames × 0.02 s before the one-frame press.
	/// </summary>
	static void Press (int releasedFrames) {
		Scene.Run(releasedFrames);
		Input.SetHeld("Fire1", true);
		Scene.Run(1);
		Input.SetHeld("Fire1", false);
	}

	[Fact]
	public void MissionShowsEntryZeroOnEntryThenStepsOnAPressOrAfterTenSeconds () {
		TP_Motor player = EnterMission();
		Assert.Equal("mission0", player.textPlane.renderer.sharedMaterial.name);
		Assert.Equal("instructions0", Scene.Find("MissionInstructions").renderer.sharedMaterial.name);
		AudioSource audio = Scene.Find("Mission").GetComponent<AudioSource>();
		Assert.Equal("mission0", audio.clip.name);
		Assert.True(audio.isPlaying);
		Press(10);
		Assert.Equal("mission1", player.textPlane.renderer.sharedMaterial.name);
		Assert.Equal("instructions1", Scene.Find("MissionInstructions").renderer.sharedMaterial.name);
		// 501 frames are 10.02 s, just past ten seconds, which steps to the last, transparent
		// entry.
		Scene.Run(501);
		Assert.Equal("transparent", player.textPlane.renderer.sharedMaterial.name);
	}

	[Fact]
	public void MissionPressCountsOnlyAfterATenthOfASecondReleasedAndStopsAtTheLastEntry () {
		TP_Motor player = EnterMission();
		Input.SetHeld("Fire1", true);
		// The long hold ends in a release. Press(4) then waits only 0.08 s, under a tenth of a
		// second, so it does not count. Each Press(6) waits 0.12 s and counts, and three of them
		// reach the last entry, where the mission stays.
		Scene.Run(20);
		Input.SetHeld("Fire1", false);
		Press(4);
		Assert.Equal("mission0", player.textPlane.renderer.sharedMaterial.name);
		Press(6);
		Press(6);
		Press(6);
		Scene.Run(501);
		Assert.Equal("transparent", player.textPlane.renderer.sharedMaterial.name);
	}

	// A mission template whose entries are Name0, Name1 and "transparent", with two planes to show them.
	static T Mission<T> (GameObject holder, string name) where T : Component, new() {
		// dynamic lets one helper set the same-named fields on either template type. Each output
		// is a new plane showing blank until the mission shows an entry.
		dynamic mission = holder.AddComponent<T>();
		mission.sceneText = Scene.Materials(name + "0", name + "1", "transparent");
		mission.sceneInstructions = Scene.Materials("help0", "help1", "transparent");
		mission.sceneTextOutput = Scene.Shown("Text", "blank");
		mission.sceneInstructionsOutput = Scene.Shown("Instructions", "blank");
		return mission;
	}

	static LevelIdleMissionTemplate IdleMission () {
		Scene.Clear();
		return Mission<LevelIdleMissionTemplate>(Levels.Make("Idle", Vector3.zero, null), "idle");
	}

	[Fact]
	public void IdleMissionJumpsToTheLastEntryAndShowsAgainAfterFortyIdleSeconds () {
		LevelIdleMissionTemplate idle = IdleMission();
		// A single press jumps both panels straight to the last entry.
		Press(1);
		Assert.Equal("transparent", idle.sceneTextOutput.renderer.sharedMaterial.name);
		Assert.Equal("transparent", idle.sceneInstructionsOutput.renderer.sharedMaterial.name);
		// 41 one-second frames pass forty idle seconds, so entry 0 shows again. Eleven more
		// seconds bring it back to transparent.
		Scene.Run(41, 1);
		Assert.Equal("idle0", idle.sceneTextOutput.renderer.sharedMaterial.name);
		Assert.Equal("help0", idle.sceneInstructionsOutput.renderer.sharedMaterial.name);
		Scene.Run(11, 1);
		Assert.Equal("transparent", idle.sceneTextOutput.renderer.sharedMaterial.name);
	}

	[Fact]
	public void IdleMissionRestartsOnlyWithoutKeysAndWhenBothPanelsAreTransparent () {
		LevelIdleMissionTemplate idle = IdleMission();
		Scene.Run(11, 1);
		Assert.Equal("transparent", idle.sceneTextOutput.renderer.sharedMaterial.name);
		// Holding a key keeps the idle time from bringing entry 0 back. Below, the same holds when
		// the instructions panel is not transparent.
		Input.SetAxis("Horizontal", 1);
		Scene.Run(45, 1);
		Input.SetAxis("Horizontal", 0);
		Assert.Equal("transparent", idle.sceneTextOutput.renderer.sharedMaterial.name);
		idle.sceneInstructionsOutput.renderer.sharedMaterial = Levels.Material("help1");
		Scene.Run(45, 1);
		Assert.Equal("transparent", idle.sceneTextOutput.renderer.sharedMaterial.name);
	}

	static LevelRandomMissionTemplate RandomMission (int index) {
		return Mission<LevelRandomMissionTemplate>(Scene.Trigger("Random", new Vector3(index * 10, 0, 0)), "random");
	}

	[Fact]
	public void RandomMissionShowsAnEntryOtherThanTheLastThenTheLastOnAPress () {
		Scene.Clear();
		// Twenty triggers, ten units apart in x, give twenty random draws, each entered in turn.
		LevelRandomMissionTemplate[] missions = Enumerable.Range(0, 20).Select(RandomMission).ToArray();
		foreach (LevelRandomMissionTemplate mission in missions) {
			Scene.Enter(mission.gameObject);
			string shown = mission.sceneTextOutput.renderer.sharedMaterial.name;
			Assert.Matches("^random[01]$", shown);
			// shown[6] is the digit after "random", so the instructions must show the help entry
			// with the same index.
			Assert.Equal("help" + shown[6], mission.sceneInstructionsOutput.renderer.sharedMaterial.name);
		}
		// One press moves every mission to its last entry.
		Press(6);
		foreach (LevelRandomMissionTemplate mission in missions) {
			Assert.Equal("transparent", mission.sceneTextOutput.renderer.sharedMaterial.name);
			Assert.Equal("transparent", mission.sceneInstructionsOutput.renderer.sharedMaterial.name);
		}
	}

	[Fact]
	public void RandomMissionShowsTheLastEntryAfterTenSeconds () {
		Scene.Clear();
		LevelRandomMissionTemplate mission = RandomMission(0);
		Scene.Enter(mission.gameObject);
		Scene.Run(501);
		Assert.Equal("transparent", mission.sceneTextOutput.renderer.sharedMaterial.name);
	}
}
