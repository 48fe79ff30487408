using UnityEngine;

public class ChangeMusicTrigger : MonoBehaviour {
	
	public AudioClip newClip;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(){
		AudioSource sound = GetComponent<AudioSource>();
		if(sound != null){
			sound.clip = newClip;
			sound.Play();
		}
	}
}
