/*
 * Animates a character made of flat textured parts by swapping each part's shared material at a
 * fixed interval. For each part the code picks a frame digit from the velocity passed in, puts it
 * in place of the last character of the part's texture name, and finds the matching material three
 * levels deep under gameObjectAssetPath. Idle, rising, falling and horizontal motion each have
 * their own frame rule. A face blink state and a walking counter that runs back and forth carry
 * over between ticks. UpdateAnimation is the only entry point, and time only builds up toward a
 * tick while it keeps being called.
 */
using UnityEngine;

/// <summary>
/// Implements the base class's single velocity hook; every field below keeps its value between
/// calls on the same component.
/// </summary>
public class Animation_James : Character_Animation {
	
	/// <summary>
	/// Root of the material library: its children are named like a part's parent object, their
	/// children by one character, and those hold one renderer per frame texture name.
	/// </summary>
	public GameObject gameObjectAssetPath;
	/// <summary>
	/// Seconds gathered since the last tick, checked against animationUpdateCounter.
	/// </summary>
	float deltaTimeAnimation = 0;
	int[,] currentAnimationFrame = new int[10,2];
	
	/// <summary>
	/// Frame digit that every limb shows while walking; it moves through 1..8 and back, and idle
	/// puts it back to 4.
	/// </summary>
	int walkingFrame = 4;
	/// <summary>
	/// Added to walkingFrame once per tick and kept at +1 or -1; it flips sign at either end of the
	/// 1..8 range.
	/// </summary>
	int walkingFrameDirection = 1;
	int currentMovement = 0;
	/// <summary>
	/// Blink state: 0 is open and waiting, 1 follows a shown frame 1, and -1 follows a shown frame
	/// 2. One blink shows frames 1, 2, 1 over three ticks, then 0 on the fourth.
	/// </summary>
	int faceBlinkFrame = 0;
	/// <summary>
	/// Tick interval in seconds. Each motion branch rewrites it after the check, so a new value
	/// only governs the next tick: 0.05 while walking, 0.06 otherwise.
	/// </summary>
	double animationUpdateCounter = 0.05f;
	
	public string assetpath = string.Empty;
	
	/// <summary>
	/// Most calls only add time. Once the interval is passed, one tick sets a frame on every part
	/// of every qualifying child and then steps the walking counter.
	/// </summary>
	public override void UpdateAnimation(Vector3 currentVelocity){
		
		deltaTimeAnimation += Time.deltaTime;
		if(deltaTimeAnimation > animationUpdateCounter){
			// The count goes back to zero instead of having the interval subtracted, so time past
			// the threshold is dropped and a long frame still gives only one tick.
			deltaTimeAnimation = 0;
			// Every face part takes the same blink step, once per animation frame.
			int blinkFrame = faceBlinkFrame;
			// A blink can only begin from the open state. The int overload of Random.Range leaves
			// out its upper bound and returns 0..49, so each open tick has a 1 in 50 chance.
			bool blink = faceBlinkFrame == 0 && Random.Range(0,50) == 1;
			
			
			
			
			
			
			// Only direct children of this object are scanned; deeper descendants are not visited.
			foreach(Transform child in transform){
				// Parts are taken from children on layer 20 that carry a CharacterBody; any other
				// child is skipped.
				if(child.gameObject.layer == 20){
					CharacterBody characterBody = child.GetComponent<CharacterBody>();
					if(characterBody != null){
						// Branch order decides the state: exact zero velocity is idle, then any
						// upward y, then any downward y. Only a nonzero velocity whose y is
						// exactly 0 reaches the walking branch.
						if(currentVelocity == Vector3.zero){
							
							animationUpdateCounter = 0.06f;
							//leftArm
							foreach(GameObject body in characterBody.leftArm){
								// The last character of the current texture name is treated as the
								// frame digit; everything before it names the frame set.
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Idle limbs show frame 0, so a texture named arm3 leads to the
								// lookup name arm0.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"0";
								// First lookup level is the library child named like this part's
								// parent object; every level must exist, because a missing child
								// throws here and stops the tick for the remaining parts.
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								// Second level is the child named by the last character of the
								// part's own name, which keeps separate frame sets for parts under
								// the same parent.
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								// Third level holds one object per frame; its shared material is
								// assigned directly, so no material instance is made.
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightArm
							foreach(GameObject body in characterBody.rightArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"0";
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//leftLeg
							foreach(GameObject body in characterBody.leftLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"0";
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightLeg
							foreach(GameObject body in characterBody.rightLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"0";
								GameObject temp =  gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//head
							foreach(GameObject body in characterBody.face){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty;
								// Each face part starts again from the state saved before the
								// loop, so all of them show the same frame. After the loop
								// faceBlinkFrame holds the next state, and with no face parts it
								// stays as it was.
								faceBlinkFrame = blinkFrame;
								
								// From the open state, a rolled blink shows frame 1 and moves to
								// the next step; otherwise the open frame 0 is shown.
								if(faceBlinkFrame == 0){
									if(blink){
										objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"1";
										faceBlinkFrame = 1;
									}else{
										objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"0";
									}
								}else if(faceBlinkFrame == 1){
									// Middle of the blink: frame 2 is shown, and state -1 makes
									// the next tick go back to frame 1.
									objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"2";
									faceBlinkFrame = -1;
								}else if(faceBlinkFrame == -1){
									// Last blink step shows frame 1 again and returns to the open
									// state, so frame 0 appears on the following tick.
									objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+"1";
									faceBlinkFrame = 0;
								}
								
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectFour
							foreach(GameObject body in characterBody.animatedObjectFour){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Float Random.Range includes its upper end and the cast
								// truncates. With wind 4 the range is 0 to 2, giving 0 or 1 almost
								// always and 2 only at the exact maximum.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range(0f,characterBody.wind/2f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectEight
							foreach(GameObject body in characterBody.animatedObjectEight){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// The int overload leaves out the upper end, so frames run 0 to
								// wind-1; wind 6 gives 0..5.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+Random.Range(0,characterBody.wind);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							// Idle resets the walk to its middle frame, but the step after the
							// loop still moves it, so the next walking tick starts at 3 or 5
							// depending on walkingFrameDirection.
							walkingFrame = 4;
						}else if(currentVelocity.y > 0){ // moving up
							
							animationUpdateCounter = 0.06f;
							//leftArm
							foreach(GameObject body in characterBody.leftArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Rising: left limbs head for frame 8 and right limbs for frame 1,
								// covering part of the distance on each tick.
								int targetFrame = 8;
								// (cur - target) divided by its own absolute value, at least 1,
								// gives its sign -1, 0 or 1. The new frame is (cur + target -
								// sign) / 2 in integer math, about halfway with at least one step,
								// and it stays put on the target. From 0 toward 8: 9/2 = 4, then
								// 13/2 = 6, then 15/2 = 7, then 16/2 = 8, then 8 again. int.Parse
								// needs the last character to be a digit.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/(Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1)))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightArm
							foreach(GameObject body in characterBody.rightArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								int targetFrame = 1;
								// From 8 toward 1: (8+1-1)/2 = 4, then 4/2 = 2, then 2/2 = 1,
								// where the sign is 0 and the frame holds at 1.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//leftLeg
							foreach(GameObject body in characterBody.leftLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								int targetFrame = 8;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs((int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)),1))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightLeg
							foreach(GameObject body in characterBody.rightLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								int targetFrame = 1;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1))/2);
								GameObject temp =  gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//head
							foreach(GameObject body in characterBody.face){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty;
								
								// While rising the face shows frame 0 and faceBlinkFrame is left
								// as it is, so a blink in progress carries on from its next step
								// once the character is idle again.
								objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+0;
								
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectFour
							foreach(GameObject body in characterBody.animatedObjectFour){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Rising narrows the range to wind/4, so these parts stay nearer
								// frame 0 than they do when idle.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range(0f,characterBody.wind/4f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectEight
							foreach(GameObject body in characterBody.animatedObjectEight){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// The eight-frame set uses the wind/2 inclusive float range here,
								// the rule the four-frame set follows when idle.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range(0f,characterBody.wind/2f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
						}else if(currentVelocity.y < 0){ // moving down
							
							animationUpdateCounter = 0.06f;
							//leftArm
							foreach(GameObject body in characterBody.leftArm){
								string textureName  = body.renderer.sharedMaterial.mainTexture.name;
								// Falling swaps the sides: left limbs head for frame 2 and right
								// limbs for 7, using the same halving step. From 8 toward 2:
								// (8+2-1)/2 = 4, then (4+2-1)/2 = 2.
								int targetFrame = 2;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightArm
							foreach(GameObject body in characterBody.rightArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// From 0 toward 7: (0+7+1)/2 = 4, then 12/2 = 6, then 14/2 = 7.
								int targetFrame = 7;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//leftLeg
							foreach(GameObject body in characterBody.leftLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								int targetFrame = 2;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs((int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)),1))/2);
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightLeg
							foreach(GameObject body in characterBody.rightLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								int targetFrame = 7;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+((int.Parse(textureName.Substring(textureName.Length-1, 1))+targetFrame-(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame)/Mathf.Max(Mathf.Abs(int.Parse(textureName.Substring(textureName.Length-1, 1))-targetFrame),1))/2);
								GameObject temp =  gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//head
							foreach(GameObject body in characterBody.face){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty;
								
								// The face stays at frame 0 while falling, as it does while
								// rising.
								objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+0;
								
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectFour
							foreach(GameObject body in characterBody.animatedObjectFour){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range(0f,characterBody.wind/2f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectEight
							foreach(GameObject body in characterBody.animatedObjectEight){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Falling draws from wind/2 + 1 up to 8. With wind 4 that is 3 to
								// 8, so after truncation frames 3 to 7 appear and 8 only at the
								// exact maximum.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range((characterBody.wind/2f+1f),8f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
						}else{ // walking
							
							// Walking ticks a little faster than the other states.
							animationUpdateCounter = 0.05f;
							//leftArm
							foreach(GameObject body in characterBody.leftArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// All four limb groups show the same walkingFrame digit on this
								// tick, for example frame 5 on every arm and leg.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+walkingFrame;
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightArm
							foreach(GameObject body in characterBody.rightArm){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+walkingFrame;
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//leftLeg
							foreach(GameObject body in characterBody.leftLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+walkingFrame;
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//rightLeg
							foreach(GameObject body in characterBody.rightLeg){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+walkingFrame;
								GameObject temp =  gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//head
							foreach(GameObject body in characterBody.face){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty;
								
								// The face shows frame 0 while walking.
								objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+0;
								
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectFour
							foreach(GameObject body in characterBody.animatedObjectFour){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								// Walking picks the wind-driven frames by the same rules as
								// falling.
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range(0f,characterBody.wind/2f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
							
							//animatedObjectEight
							foreach(GameObject body in characterBody.animatedObjectEight){
								string textureName = body.renderer.sharedMaterial.mainTexture.name;
								string objectPath = string.Empty+textureName.Substring(0,textureName.Length-1)+(int)(Random.Range((characterBody.wind/2f+1f),8f));
								GameObject temp = gameObjectAssetPath.transform.FindChild(body.transform.parent.name).gameObject;
								temp = temp.transform.FindChild(body.name[body.name.Length-1]+string.Empty).gameObject;
								body.renderer.sharedMaterial = temp.transform.FindChild(objectPath).renderer.sharedMaterial;
							}
						}
					}
				}
			}
			
			// Runs once per tick after all bodies, whatever branch ran. Starting from 4 with +1 it
			// gives 5, 6, 7, 8; at 8 the direction flips and it runs 7 down to 1, then flips again
			// to 2. Each end frame is shown once per sweep.
			walkingFrame+= walkingFrameDirection;
			if(walkingFrame <= 1 || walkingFrame >= 8){
				walkingFrameDirection = -walkingFrameDirection;	
			}
		}
	}
}
