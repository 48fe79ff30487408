/*
 * Flips a cat character's body-part sprites on a variable frame clock. Each time the clock fires,
 * the code scans child objects on layer 20 that carry a CharacterBody. While the cat stands still,
 * each part gets a frame from template objects under gameObjectAssetPath, which are matched by
 * name. Moving only changes the clock interval. A walking frame index also bounces back and forth
 * on every tick.
 */
using System;

using UnityEngine;

public class Animation_Cat : Character_Animation
{
    /// <summary>
    /// Called with the character's current velocity; animationUpdateCounter chosen on one tick sets
    /// how long the next tick waits.
    /// </summary>
    public override void UpdateAnimation(Vector3 currentVelocity)
    {
        deltaTimeAnimation += Time.deltaTime;

        // Nothing below runs until the summed frame time passes the interval, and then the sum
        // restarts from zero, so frame changes are paced by time rather than by frame rate.
        if (deltaTimeAnimation > animationUpdateCounter)
        {
            deltaTimeAnimation = 0;

            foreach (Transform child in transform)
            {
                // Only children on layer 20 that also have a CharacterBody are animated; other
                // children are skipped.
                if (child.gameObject.layer == 20)
                {
                    CharacterBody cb = child.GetComponent<CharacterBody>();

                    if (cb != null)
                    {
                        // Idle pose: the clock slows to 0.08 seconds and each part list gets a new
                        // frame, where leftArm and face reset to frame 0 while the others pick a
                        // random frame scaled by cb.wind.
                        if (currentVelocity == Vector3.zero)
                        {
                            animationUpdateCounter = 0.08f;

                            foreach (GameObject o in cb.leftArm)
                            {
                                // Change to idle frame
                                string spriteName = o.renderer.sharedMaterial.mainTexture.name;
                                // Frames are encoded as the final character of the texture name,
                                // so only that one character is replaced, for example "arm3"
                                // becomes "arm0"; a two-digit frame number would lose only its
                                // last digit.
                                string newSpriteName = "" + spriteName.Substring(0, spriteName.Length - 1) + (0);

                                // Templates are found two levels deep: first the child of
                                // gameObjectAssetPath named like the part's parent, then that
                                // child's child named by the last character of the part's own
                                // name.
                                GameObject bodyTypeObject = gameObjectAssetPath.transform.FindChild(o.transform.parent.name).gameObject;
                                bodyTypeObject = bodyTypeObject.transform.FindChild(o.name[o.name.Length - 1] + "").gameObject;

                                // The material is only swapped when a template with the new frame
                                // name exists, so a frame number with no matching template leaves
                                // the part unchanged.
                                if (bodyTypeObject.transform.FindChild(newSpriteName) != null)
                                {
                                    // Assigning sharedMaterial makes the part reuse the template's
                                    // material asset directly.
                                    o.renderer.sharedMaterial = bodyTypeObject.transform.FindChild(newSpriteName).renderer.sharedMaterial;
                                }
                            }

                            foreach (GameObject o in cb.rightArm)
                            {
                                // Change to idle frame
                                string spriteName = o.renderer.sharedMaterial.mainTexture.name;
                                // The float range is truncated to an int, so with wind 6 the range
                                // is 0 to 3 and the frame is usually 0, 1 or 2.
                                string newSpriteName = "" + spriteName.Substring(0, spriteName.Length - 1) + ((int)UnityEngine.Random.Range(0, cb.wind / 2f));

                                GameObject bodyTypeObject = gameObjectAssetPath.transform.FindChild(o.transform.parent.name).gameObject;
                                bodyTypeObject = bodyTypeObject.transform.FindChild(o.name[o.name.Length - 1] + "").gameObject;

                                if (bodyTypeObject.transform.FindChild(newSpriteName) != null)
                                {
                                    o.renderer.sharedMaterial = bodyTypeObject.transform.FindChild(newSpriteName).renderer.sharedMaterial;
                                }
                            }

                            foreach (GameObject o in cb.animatedObjectFour)
                            {
                                // Change to idle frame
                                string spriteName = o.renderer.sharedMaterial.mainTexture.name;
                                string newSpriteName = "" + spriteName.Substring(0, spriteName.Length - 1) + ((int)UnityEngine.Random.Range(0, cb.wind / 2f));

                                GameObject bodyTypeObject = gameObjectAssetPath.transform.FindChild(o.transform.parent.name).gameObject;
                                bodyTypeObject = bodyTypeObject.transform.FindChild(o.name[o.name.Length - 1] + "").gameObject;

                                if (bodyTypeObject.transform.FindChild(newSpriteName) != null)
                                {
                                    o.renderer.sharedMaterial = bodyTypeObject.transform.FindChild(newSpriteName).renderer.sharedMaterial;
                                }
                            }

                            foreach (GameObject o in cb.animatedObjectEight)
                            {
                                // Change to idle frame
                                string spriteName = o.renderer.sharedMaterial.mainTexture.name;
                                // Unlike rightArm and animatedObjectFour, this list draws from the
                                // full 0 to wind range without halving.
                                string newSpriteName = "" + spriteName.Substring(0, spriteName.Length - 1) + UnityEngine.Random.Range(0, cb.wind);

                                GameObject bodyTypeObject = gameObjectAssetPath.transform.FindChild(o.transform.parent.name).gameObject;
                                bodyTypeObject = bodyTypeObject.transform.FindChild(o.name[o.name.Length - 1] + "").gameObject;

                                if (bodyTypeObject.transform.FindChild(newSpriteName) != null)
                                {
                                    o.renderer.sharedMaterial = bodyTypeObject.transform.FindChild(newSpriteName).renderer.sharedMaterial;
                                }
                            }

                            foreach (GameObject o in cb.face)
                            {
                                // Change to idle frame
                                string spriteName = o.renderer.sharedMaterial.mainTexture.name;
                                string newSpriteName = "" + spriteName.Substring(0, spriteName.Length - 1) + (0);

                                GameObject bodyTypeObject = gameObjectAssetPath.transform.FindChild(o.transform.parent.name).gameObject;
                                bodyTypeObject = bodyTypeObject.transform.FindChild(o.name[o.name.Length - 1] + "").gameObject;

                                if (bodyTypeObject.transform.FindChild(newSpriteName) != null)
                                {
                                    o.renderer.sharedMaterial = bodyTypeObject.transform.FindChild(newSpriteName).renderer.sharedMaterial;
                                }
                            }
                        }
                        else if(currentVelocity.y > 0)
                        {
                            // Vertical movement, up or down, ticks at 0.06 seconds.
                            animationUpdateCounter = 0.06f;
                        }
                        else if (currentVelocity.y < 0)
                        {
                            animationUpdateCounter = 0.06f;
                        }
                        else
                        {
                            // Purely horizontal movement ticks fastest, at 0.05 seconds.
                            animationUpdateCounter = 0.05f;
                        }
                    }
                }
            }

            // walkingFrame advances on every tick, even when idle or when no body child was found.
            walkingFrame = walkingFrame + walkingFrameDirection;

            // Bounces between 1 and 8: starting at 4 going up, it reaches 8, reverses, and counts
            // down to 1 before reversing again.
            if (walkingFrame <= 1 || walkingFrame >= 8)
            {
                walkingFrameDirection = -walkingFrameDirection;
            }
        }
    }

    /// <summary>
    /// Root of the template hierarchy whose materials are copied onto the body parts.
    /// </summary>
    public GameObject gameObjectAssetPath;
    /// <summary>
    /// Seconds accumulated since the last tick.
    /// </summary>
    private float deltaTimeAnimation;
    private int currentMovement;
    public string assetpath = string.Empty;
    private int[,] currentAnimationFrame = new int[10, 2];
    private int walkingFrame = 4;
    private int walkingFrameDirection = 1;
    /// <summary>
    /// Current tick interval in seconds; starts at 0.05 and is reset on each tick by the movement
    /// state.
    /// </summary>
    private double animationUpdateCounter = 0.05f;
}
