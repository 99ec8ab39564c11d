/*
 * Holds a character's health, armor and weapon state and hands it out as values or text.
 * Game.RespawnPlayer restores HP to maxHP through it.
 */
using UnityEngine;

public class Character : MonoBehaviour {

    public int HP = 100;
    public int maxHP = 100;
    public int armor;
    public WeaponType currentWeapon;
    public int currentWeaponAmmo;

    public int GetCharHP()
    {
        return HP;
    }

    public int GetCharArmor()
    {
        return armor;
    }

    // An empty string for a weapon without ammo.
    public string GetCurrentWeaponAmmo()
    {
        if (currentWeapon == WeaponType.None)
        {
            return string.Empty;
        }
        return currentWeaponAmmo.ToString();
    }

    public PlayerActions GetPlayerActionsScript()
    {
        // This is null unless PlayerActions sits on this same object, which is where Scenes puts
        // it on Player.
        return GetComponent<PlayerActions>();
    }
}
