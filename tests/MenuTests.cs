/*
 * Drives the menu, loading, credits and leak-counting scenes frame by frame and checks what they
 * draw and which level they load. GUI.drawn holds the drawn labels in order, and
 * Application.loadedLevelName shows whether a load has finished.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void MainMenuWarmsParticlesSpinsAndItsButtonsLoadOrQuit () {
		Scene.Clear("MainMenu");
		Scene.Run(2);
		GameObject menu = Scene.Find("Menu");
		Assert.Equal(50, menu.GetComponent<ParticleSystem>().time);
		Assert.True(menu.GetComponent<ParticleSystem>().isPlaying);
		// 0.04 is the time that the two 0.02 s frames add up to.
		Assert.Equal(0.04f, menu.transform.eulerAngles.y, 3);
		Assert.Equal(new string[] { "Demo v0.00014", "Exit" }, GUI.drawn.GetRange(0, 2));
		Assert.StartsWith("Created by Grey Pebble Studio, 2013. Visit", GUI.drawn[2]);

		// A click on the upper button loads LoadingScreen. After a fresh menu, the lower button
		// quits, so isPlaying turns false.
		Input.Click(800, 280);
		Scene.Run(1);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);

		Scene.Clear("MainMenu");
		Input.Click(800, 440);
		Scene.Run(1);
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void LoadingScreenDrawsProgressAndHelpUntilTheLevelIsThere () {
		Scene.Clear("LoadingScreen");
		// The level loads in the background. Three frames show progress 0.5 with the old level
		// still loaded, and the fourth frame finishes the load.
		Scene.Run(3);
		Assert.Equal("Created by Grey Pebble Studio, 2013", GUI.drawn[0]);
		Assert.Equal("Now Loading... progress = 0.5", GUI.drawn[1]);
		Assert.StartsWith("Use ARROWKEYS or WASD to move", GUI.drawn[2]);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		Scene.Run(1);
		Assert.Equal("Level01-1.01", Application.loadedLevelName);
	}

	[Fact]
	public void LoaderStaysWithoutANextLevelElseFreesUnusedAssetsAndLoadsIt () {
		Scene.Clear("MainMenu");
		GameObject menu = Scene.Find("Menu");
		Levels.Make("Loader", Vector3.zero, null).AddComponent<Loading>();
		// Without nextLevel, the loader leaves the menu loaded and its objects in place.
		Scene.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Same(menu, Scene.Find("Menu"));

		Material used = Scene.Shown("Shown", "used").renderer.sharedMaterial;
		Material unused = Levels.Material("unused");
		Levels.Make("Loader", Vector3.zero, null).AddComponent<Loading>().nextLevel = "LoadingScreen";
		Scene.Run(1);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		Object[] materials = Resources.FindObjectsOfTypeAll(typeof(Material));
		Assert.Contains(used, materials);
		Assert.DoesNotContain(unused, materials);
	}

	[Fact]
	public void CreditsShowEachTextureForFiveSecondsThenLoadTheMainMenu () {
		Scene.Clear();
		GameObject screen = Scene.Shown("Credits", "credits");
		Credits credits = screen.AddComponent<Credits>();
		credits.credits.Add(new Texture2D(1, 1));
		credits.credits.Add(new Texture2D(1, 1));
		// 251 frames of 0.02 s are 5.02 s, just past one texture's five seconds. After the second
		// texture, the level is still the Empty one that Clear loaded.
		Scene.Run(251);
		Assert.Same(credits.credits[0], screen.renderer.sharedMaterial.mainTexture);
		Scene.Run(251);
		Assert.Same(credits.credits[1], screen.renderer.sharedMaterial.mainTexture);
		Assert.Equal("Empty", Application.loadedLevelName);
		Scene.Run(251);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LeakCounterDrawsTheLoadedObjectsByType () {
		Scene.Clear();
		Scene.Shown("Counter", "counted").AddComponent<DetectLeaks>();
		new AudioClip();
		Scene.Run(1);
		// ALL = 7 is the sum of the six counts after it.
		Assert.Equal(new string[] { "ALL = 7", "Textures = 1", "Audio = 1", "Meshes = 0", "Materials = 1", "GameObjects = 1", "Components = 3" }, GUI.drawn);
	}
}
