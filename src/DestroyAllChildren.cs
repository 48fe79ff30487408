/*
 * After any trigger entry, shrinks the children of destroyChildrenOfThis one at a time. Each frame
 * it scales the current child by 0.8, destroys it once its x scale falls below 1, then picks the
 * next child.
 */
using UnityEngine;

public class DestroyAllChildren : MonoBehaviour {
	
	public GameObject destroyChildrenOfThis;
	GameObject currentObject;
	bool destroyNow = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(destroyNow){
			if(currentObject == null)
				foreach(Transform childs in destroyChildrenOfThis.transform){
					currentObject = childs.gameObject;
					break;
				}
			if(currentObject != null){
				currentObject.transform.localScale = currentObject.transform.localScale*0.8f;
				if(currentObject.transform.localScale.x < 1){
					DestroyObject(currentObject);
					currentObject = null;
				}
			}
		}
	}
	
	void OnTriggerEnter(){
		destroyNow = true;
	}
}
