/*
 * Shows a randomly chosen mission text and instructions entry when the player enters the trigger.
 * A button press or 10 seconds later it jumps to the last entry of each list. Update only acts
 * while the shown index is short of a list's end.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelRandomMissionTemplate : MonoBehaviour 
{
	private bool sceneEntered = false;
	private int currentScene;
	private bool buttonDown = false;
	private float buttonPress = 0;
	public List<Material> sceneText;
	public List<Material> sceneInstructions;
	public List<GameObject> sceneAudio;
	public GameObject sceneTextOutput;
	public GameObject sceneInstructionsOutput;
	private float currentSceneTimer = 0;
	private float currentSceneTimerLimit = 10;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//player must walk into mission trigger.
		if(sceneEntered)
		{
			// && binds before ||, so this holds while either displayed list's index is short of
			// its last entry.
			if(currentScene < sceneText.Count-1 && sceneTextOutput != null || currentScene < sceneInstructions.Count-1 && sceneInstructionsOutput != null)
			{
				currentSceneTimer += Time.deltaTime;
				
				if(Input.GetButton("Fire1") || Input.GetButton("Fire2") || Input.GetButton("Fire3"))
				{
					// Requires more than 0.1 seconds with no button held first, since buttonPress
					// only grows in the idle branch below.
					if(!buttonDown && buttonPress > 0.1f)
					{
						if(sceneTextOutput != null)
						{
							currentScene = sceneText.Count-1;
							sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
						}
						if(sceneInstructionsOutput != null)
						{
							// currentScene is shared, so when both outputs exist it ends holding
							// the instructions list's last index.
							currentScene = sceneInstructions.Count-1;
							sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];
						}

						buttonDown = true;
					}
					
					buttonPress = 0;
					currentSceneTimer = 0;
				}
				else if (currentSceneTimer > currentSceneTimerLimit)
				{
					if(sceneTextOutput != null)
					{
						currentScene = sceneText.Count-1;
						sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
					}
					if(sceneInstructionsOutput != null)
					{
						currentScene = sceneInstructions.Count-1;
						sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];
					}

					buttonDown = true;
					buttonPress = 0;
					currentSceneTimer = 0;
				}
				else
				{
					buttonDown = false;
					buttonPress += Time.deltaTime;
				}
			}
		}
	}
	
	void OnTriggerEnter () 
	{
		if(!sceneEntered)
		{
			if(sceneTextOutput != null)
			{
				// Integer Random.Range excludes its upper bound, so this picks from every entry
				// except the last, which is the entry a press or timeout shows.
				currentScene = Random.Range(0, sceneText.Count-1);
				sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
			}
			if(sceneInstructionsOutput != null)
			{
				// With both outputs the instructions show the entry drawn for the text, when it is short of their last.
				if(sceneTextOutput == null || currentScene >= sceneInstructions.Count-1)
					currentScene = Random.Range(0, sceneInstructions.Count-1);
				sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];
			}
			sceneEntered = true;
		}
	}
}
