/*
 * Applies the chosen cast-shadow and receive-shadow flags to the object's renderer once, at Start.
 */
using UnityEngine;

public class SpriteShadow : MonoBehaviour {

    public bool castShadows;
    public bool recieveShadows;

	void Start () {
        renderer.receiveShadows = recieveShadows;
        renderer.castShadows = castShadows;
	}
	
	void Update () {
	
	}
}
