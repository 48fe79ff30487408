/*
 * Steps through mission text, instruction materials and audio clips once the player walks into the
 * trigger. OnTriggerEnter shows entry 0 and arms Update, which advances one entry per button press
 * or every 10 seconds until the last entry. Audio plays only for entries that have a clip, through
 * the AudioSource on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMissionTemplate : MonoBehaviour 
{
	private bool sceneEntered = false;
	private int currentScene;
	private bool buttonDown = false;
	private float buttonPress =0;
	public List<Material> sceneText;
	public List<Material> sceneInstructions;
	public List <AudioClip> sceneAudio;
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
            //scene items exist
			if(currentScene < sceneText.Count-1 && sceneTextOutput != null || currentScene < sceneInstructions.Count-1 && sceneInstructionsOutput != null)
			{
				// Reached only while either displayed list has entries past the current one (&&
				// binds before ||), so advancing stops on the last entry.
				currentSceneTimer += Time.deltaTime;
				if(Input.GetButton("Fire1") || Input.GetButton("Fire2") || Input.GetButton("Fire3"))
				{
					// buttonPress grows only in frames with no button held, so a press advances
					// once and needs a 0.1 second release before the next; holding keeps resetting
					// it.
					if(!buttonDown && buttonPress > 0.1f)
					{
						currentScene++;
						
						if(sceneTextOutput != null && currentScene < sceneText.Count)
							sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
						if(sceneInstructionsOutput != null && currentScene < sceneInstructions.Count)
							sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];

						if(currentScene < sceneAudio.Count)
						{
							GetComponent<AudioSource>().clip = sceneAudio[currentScene];
							GetComponent<AudioSource>().Play();
						}

						buttonDown = true;
					}

					buttonPress = 0;
					currentSceneTimer = 0;
				}
				else if (currentSceneTimer > currentSceneTimerLimit)
				{
					// After 10 seconds without a press the next entry appears on its own;
					// resetting buttonPress means a press right after must still wait 0.1 seconds
					// of release.
					currentScene++;

					if(sceneTextOutput != null && currentScene < sceneText.Count)
						sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
					if(sceneInstructionsOutput != null && currentScene < sceneInstructions.Count)
						sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];
					if(currentScene < sceneAudio.Count)
					{
						GetComponent<AudioSource>().clip = sceneAudio[currentScene];
						GetComponent<AudioSource>().Play();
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
			currentScene = 0;
			
			if(sceneTextOutput != null)
				sceneTextOutput.renderer.sharedMaterial = sceneText[currentScene];
			if(sceneInstructionsOutput != null)
				sceneInstructionsOutput.renderer.sharedMaterial = sceneInstructions[currentScene];


			if(currentScene < sceneAudio.Count)
			{
				GetComponent<AudioSource>().clip = sceneAudio[currentScene];
				GetComponent<AudioSource>().Play();
			}
			sceneEntered = true;
		}
	}
}
