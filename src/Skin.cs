using UnityEngine;

public class Skin : MonoBehaviour {

    // This part is array of sprites, containg special animations
    public Sprite[] normalSpriteSet;
    public Sprite[] handGunSpriteSet;
    public Sprite[] heavyGunSpriteSet;
    public Sprite[] meleeHitSpriteSet;
    public Sprite[] deathSpritSet;
}
