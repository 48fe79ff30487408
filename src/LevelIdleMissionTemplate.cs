/*
 * Shows mission text and instruction materials when the scene opens and again after the player
 * stays idle. A button press or a 10 second timeout jumps straight to the last entry of each list.
 * Holding any key resets the idle timer; after 40 seconds without one, the panels restart from
 * entry 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelIdleMissionTemplate : MonoBehaviour 
{
	/// <summary>
	/// Starts true, so the timer and button check run from the first frame without any trigger.
	/// </summary>
	private bool sceneEntered = true;
	private int currentScene;
	private bool buttonDown = false;
	private float buttonPress =0;
	public List<Material> sceneText;
	public List<Material> sceneInstructions;
	public List <GameObject> sceneAudio;
	public GameObject sceneTextOutput;
	public GameObject sceneInstructionsOutput;
	private float currentSceneTimer = 0;
	private float currentSceneTimerLimit = 10;
	public float idleScene; 
	private float idleSceneLimit = 40;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.anyKey)
		{
			idleScene = 0;
		}

		idleScene += Time.deltaTime;

		if(idleScene > idleSceneLimit)
		{
			idleScene = 0;

			// Restarts only when both outputs currently show a material named "transparent";
			// otherwise it logs the current names and waits another 40 seconds.
			if(sceneTextOutput != null && sceneTextOutput.renderer.sharedMaterial.name == "transparent" && sceneInstructionsOutput != null && sceneInstructionsOutput.renderer.sharedMaterial.name == "transparent")
			{
				idleScene = 40;
				currentSceneTimer = 0;
				currentScene = 0;
				sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
				sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];
				sceneEntered = true;
			}
			else
			{
				Debug.Log ("Not working = " + sceneTextOutput.renderer.sharedMaterial.name + " " + sceneInstructionsOutput.renderer.sharedMaterial.name);
			}
		}

		// Keeps idleScene at zero on every frame the mission is showing, which also overrides the
		// 40 set just above.
		if(sceneEntered)
		{
			//do not count up idle scene while y=reading mission!
			idleScene = 0; 

			currentSceneTimer += Time.deltaTime;
			
			if(Input.GetButton("Fire1") || Input.GetButton("Fire2") || Input.GetButton("Fire3"))
			{
				currentScene = sceneText.Count-1;
				currentSceneTimer = 0;
				sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
				sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[sceneInstructions.Count-1];
				sceneEntered = false;
			}
			else if(currentSceneTimer > currentSceneTimerLimit)
			{
				currentScene = sceneText.Count-1;
				currentSceneTimer = 0;
				sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
				sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[sceneInstructions.Count-1];
				sceneEntered = false;
			}
			else
			{
			}
		}
	}
}
