/*
 * Every 0.08 seconds of accumulated frame time, the grass swaps its renderer's shared material for
 * one chosen at random from textures, so frames flicker without any fixed order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Animation_Grass : MonoBehaviour {
	void Start () {

    }

    // Update is called once per frame
    void Update () {
        animationCounter += Time.deltaTime;

        if (animationCounter > animationCounterLimit)
        {
            int currentAnimation = UnityEngine.Random.Range(0, textures.Count);

            renderer.sharedMaterial = textures[currentAnimation];

            animationCounter = 0;
        }
    }

    public List<Material> textures = new List<Material>();
    private float animationCounter;
    private float animationCounterLimit = 0.08f;
}
