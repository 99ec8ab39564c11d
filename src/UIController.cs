/*
 * Drives the in-game HUD and the settings and death panels. Start caches Game.Instance and,
 * outside the menu scene, the player; Update then copies cash, HP, armor, day time and ammo into
 * labels every frame. The ammo label is hidden when the ammo text is empty, and the armor label at
 * zero armor. Opening a panel hides the toggle objects and both control pads. Closing it calls
 * ToggleControls, which shows the car or on-foot controls depending on whether the player is
 * driving. Mute buttons forward to Menu and swap the two indicator sprites.
 */
using UnityEngine;

public class UIController : MonoBehaviour 
{
    public static UIController Instance;

    public bool isMenuScene;

    public GameObject settingsContainer;
    public GameObject deathScreen;

    public GameObject soundOffOkSprite;
    public GameObject soundOnOkSprite;

    public GameObject[] toggleObjects;

    public GameObject characterControlsContainer;
    public GameObject carControlsContainer;

    public UI2DSprite weaponIcon;
    public Sprite[] weaponIcons;

    public UILabel weaponAmmoLabel;
    public UILabel dayTimeLabel;
    public UILabel cashLabel;
    public UILabel HPLabel;
    public UILabel armorLabel;

    public Character player;

    Game gs;

    void Awake()
    {
        // Start reads Game.Instance and Menu.Instance, so both must be set by the time it runs.
        Instance = this;
    }

	void Start()
    {
        InitStart();
	}

    void InitStart()
    {
        gs = Game.Instance;

        bool isMuted = Menu.Instance.IsSoundMuted();

        // The indicators start from the saved mute state, so they match after a scene load.
        soundOffOkSprite.SetActive(isMuted);
        soundOnOkSprite.SetActive(!isMuted);

        if (!isMenuScene)
        {
            player = gs.player;
        }
    }

	void Update () 
    {
        if (!isMenuScene)
        {
            UpdateLabels();
        }
	}

    public void ShowSettings()
    {
        settingsContainer.SetActive(true);

        ToggleObjects(false);

        if (!isMenuScene)
        {
            characterControlsContainer.SetActive(false);
            carControlsContainer.SetActive(false);
        }
    }

    public void CloseSettings()
    {
        settingsContainer.SetActive(false);

        ToggleObjects(true);

        if (!isMenuScene)
        {
            // Only one of the two control sets returns, chosen by the driving flag.
            ToggleControls();
        }
    }

    public void MuteSounds()
    {
        Menu.Instance.MuteSound(true);
        soundOffOkSprite.SetActive(true);
        soundOnOkSprite.SetActive(false);
    }

    public void UnmuteSounds()
    {
        Menu.Instance.MuteSound(false);
        soundOffOkSprite.SetActive(false);
        soundOnOkSprite.SetActive(true);
    }

    void ToggleObjects(bool value)
    {
        if (toggleObjects.Length > 0)
        {
            foreach (var obj in toggleObjects)
            {
                obj.SetActive(value);
            }
        }
    }

    public void ToggleControls()
    {
        if (gs.GetPlayer().GetPlayerActionsScript().driveCar == true)
        {
            characterControlsContainer.SetActive(false);
            carControlsContainer.SetActive(true);
        }
        else
        {
            characterControlsContainer.SetActive(true);
            carControlsContainer.SetActive(false);
        }
    }

    public void ChangeWeaponIcon(WeaponType type)
    {
        // Fixed icon order: None 0, Pistol 1, Rifle 2, Shotgun 3; other types leave the icon as it
        // is, and weaponIcons needs at least four entries.
        if (type == WeaponType.None)
        {
            weaponIcon.sprite2D = weaponIcons[0];
        }
        else if (type == WeaponType.Pistol)
        {
            weaponIcon.sprite2D = weaponIcons[1];
        }
        else if (type == WeaponType.Rifle)
        {
            weaponIcon.sprite2D = weaponIcons[2];
        }
        else if (type == WeaponType.Shotgun)
        {
            weaponIcon.sprite2D = weaponIcons[3];
        }
    }

    void UpdateLabels()
    {
        // Cash is zero-padded to nine digits: 1234 shows as "$000001234".
        cashLabel.text = "$" + gs.cash.ToString("000000000");
        HPLabel.text = player.GetCharHP().ToString();
        dayTimeLabel.text = gs.GetDayTime();
        armorLabel.text = player.GetCharArmor().ToString();

        string ammo = player.GetCurrentWeaponAmmo();

        // SetActive is only called when visibility must change, not every frame.
        if (ammo != string.Empty && !weaponAmmoLabel.gameObject.activeSelf)
        {
            weaponAmmoLabel.gameObject.SetActive(true);
        }
        else if (ammo == string.Empty && weaponAmmoLabel.gameObject.activeSelf)
        {
            weaponAmmoLabel.gameObject.SetActive(false);
        }

        weaponAmmoLabel.text = ammo;

        // Negative armor matches neither branch, so the label keeps its current visibility.
        if (player.GetCharArmor() > 0 && !armorLabel.gameObject.activeSelf)
        {
            armorLabel.gameObject.SetActive(true);
        }
        else if (player.GetCharArmor() == 0 && armorLabel.gameObject.activeSelf)
        {
            armorLabel.gameObject.SetActive(false);
        }
    }

    public void ShowDeathScreen()
    {
        deathScreen.SetActive(true);
        // Both pads are hidden, so no input reaches the player while the death screen shows.
        characterControlsContainer.SetActive(false);
        carControlsContainer.SetActive(false);
    }

    public void CloseDeathScreen()
    {
        deathScreen.SetActive(false);
        gs.RespawnPlayer();
        // Runs after the respawn and reads the driving flag through gs.GetPlayer() at that point.
        ToggleControls();
    }
}
