/*
 * Builds the menu and game scenes in code. Load first clears the previous scene, then creates
 * GameObjects, adds the script components and sets their fields as the inspector would. Every
 * field is set right after AddComponent and before the next Engine.Frame, which is when this
 * engine sends Awake and Start, so each script sees a fully wired scene from its first message.
 * Music, Skins and Audio build the parts that both scenes share.
 */
using UnityEngine;

// Unity's part: builds the two scenes from the real classes, wired as the inspector would.
public static class Scenes
{
    public static void Load(string scene)
    {
        // LoadLevel first destroys every object whose root was not kept by DontDestroyOnLoad, so
        // an unknown name still leaves an emptied scene after the warning.
        Application.LoadLevel(scene);
        if (scene == "menu") BuildMenu();
        else if (scene == "game") BuildGame();
        else Debug.LogWarning("No scene named " + scene);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        // A null parent leaves the object at the root. Under an inactive parent, this object gets
        // no Awake either, since the engine only wakes objects that are active in the hierarchy.
        obj.transform.parent = parent?.transform;
        obj.SetActive(active);
        return obj;
    }

    static Sprite[] Sprites(params string[] names)
    {
        return names.Select(n => new Sprite { name = n }).ToArray();
    }

    static void BuildMenu()
    {
        Obj("Settings").AddComponent<Settings>();
        Music();
        Obj("Menu").AddComponent<Menu>().menuType = MenuType.MainMenu;
        UIController ui = Obj("UI").AddComponent<UIController>();
        ui.isMenuScene = true;
        ui.settingsContainer = Obj("SettingsPanel", ui.gameObject, false);
        ui.soundOffOkSprite = Obj("SoundOffOk", ui.settingsContainer);
        ui.soundOnOkSprite = Obj("SoundOnOk", ui.settingsContainer);
        ui.toggleObjects = new[] { Obj("PlayButton", ui.gameObject) };
        GameObject sound = Obj("SoundButton", ui.gameObject);
        ToggleImage toggle = sound.AddComponent<ToggleImage>();
        toggle.trueSpriteName = "sound_on";
        toggle.falseSpriteName = "sound_off";
        toggle.button = sound.AddComponent<UIButton>();
        Obj("Link", ui.gameObject).AddComponent<OpenUrl>().URL = "https://example.com/more-games";
        Obj("Ads").AddComponent<AdPlugin>();
        Skins();
        Audio();
    }

    static void BuildGame()
    {
        Menu menu = Obj("Menu").AddComponent<Menu>();
        menu.menuType = MenuType.GameMenu;
        menu.gameMenuButton = Obj("MenuButton", menu.gameObject);
        // The pause, win and lose menus start hidden, so only the menu button shows at first.
        menu.gameMenu = Obj("GameMenu", menu.gameObject, false);
        menu.winMenu = Obj("WinMenu", menu.gameObject, false);
        menu.looseMenu = Obj("LooseMenu", menu.gameObject, false);

        GameObject player = Obj("Player");
        GameObject sprite = Obj("PlayerSprite", player);
        sprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "player_walk_0" };
        SpriteAnimation animation = sprite.AddComponent<SpriteAnimation>();
        animation.sprites = Sprites("player_walk_0", "player_walk_1", "player_walk_2", "player_walk_3");
        animation.framesPerSecond = 10;
        sprite.AddComponent<SpriteShadow>().castShadows = true;
        Character character = player.AddComponent<Character>();
        character.armor = 50;
        character.currentWeapon = WeaponType.Pistol;
        character.currentWeaponAmmo = 12;
        // PlayerActions and PlayerMove must sit on the same object as Character, because
        // Game.RespawnPlayer reaches both through the Character's GetComponent.
        player.AddComponent<PlayerActions>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        move.playerSprite = sprite.transform;
        move.animationScript = animation;
        player.AddComponent<CharacterController>();
        // Ids 1 and 2 are the two base items that the Items database below holds.
        player.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
        // Game sets Game.Instance in its Awake. Its dayTime starts at 28800 s, and with
        // dayTimeSpeed 60 it gains 1.2 s of day for each 0.02 s frame at timeScale 1.
        Game game = Obj("Game").AddComponent<Game>();
        game.player = character;
        game.cash = 1250;

        UIController ui = Obj("UI").AddComponent<UIController>();
        GameObject hud = Obj("HUD", ui.gameObject);
        ui.cashLabel = Obj("Cash", hud).AddComponent<UILabel>();
        ui.HPLabel = Obj("HP", hud).AddComponent<UILabel>();
        ui.armorLabel = Obj("Armor", hud).AddComponent<UILabel>();
        ui.dayTimeLabel = Obj("DayTime", hud).AddComponent<UILabel>();
        ui.weaponAmmoLabel = Obj("Ammo", hud).AddComponent<UILabel>();
        ui.weaponIcon = Obj("WeaponIcon", hud).AddComponent<UI2DSprite>();
        // Kept in WeaponType's order, so (int)WeaponType.Pistol, which is 1, picks icon_pistol.
        ui.weaponIcons = Sprites("icon_none", "icon_pistol", "icon_rifle", "icon_shotgun");
        ui.toggleObjects = new[] { hud };
        ui.settingsContainer = Obj("SettingsPanel", ui.gameObject, false);
        ui.soundOffOkSprite = Obj("SoundOffOk", ui.settingsContainer);
        ui.soundOnOkSprite = Obj("SoundOnOk", ui.settingsContainer);
        ui.deathScreen = Obj("DeathScreen", ui.gameObject, false);
        ui.characterControlsContainer = Obj("CharacterControls", ui.gameObject);
        ui.carControlsContainer = Obj("CarControls", ui.gameObject, false);

        GameObject npcSprite = Obj("NPCSprite", Obj("NPC", Obj("World")));
        npcSprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "npc" };
        npcSprite.AddComponent<RendererVisibility>();
        Obj("Camera").AddComponent<CameraFollow2D>().target = player.transform;
        Audio();
        Music();
        Skins();

        // InvDatabase registers itself for FindByID only in its Awake, and the engine wakes
        // components in creation order. An Awake of an earlier component, such as EquipItems,
        // would therefore find neither item.
        InvDatabase items = Obj("Items").AddComponent<InvDatabase>();
        items.items.Add(new InvBaseItem { id = 1, name = "Baseball bat", minItemLevel = 1, maxItemLevel = 5 });
        items.items.Add(new InvBaseItem { id = 2, name = "Leather jacket", minItemLevel = 3, maxItemLevel = 8 });

        GameObject blinker = Obj("Blinker");
        blinker.AddComponent<UI2DSprite>().sprite2D = new Sprite { name = "arrow" };
        SpriteBlinker blink = blinker.AddComponent<SpriteBlinker>();
        blink.isStatic = true;
        blink.endAction = SpriteBlinkerEndAction.SpriteOff;
        // The toast starts inactive, so its UILabel and Toast get no Awake until it is shown.
        GameObject toast = Obj("Toast", null, false);
        toast.AddComponent<UILabel>();
        toast.AddComponent<Toast>();
        Obj("Effect").AddComponent<LifetimeDestroyer>().lifeTime = 2f;
    }

    static void Music()
    {
        MusicScript music = Obj("Music").AddComponent<MusicScript>();
        music.dontDestroy = true;
        // Every file in Resources/Music of the build output becomes a clip, in name order. A
        // missing folder gives an empty playlist.
        music.playlist = Resources.LoadAll("Music").Cast<AudioClip>().ToArray();
    }

    static void Skins()
    {
        SkinController skins = Obj("Skins").AddComponent<SkinController>();
        // Each skin is a child of Skins with two walk sprites named after it, such as
        // CitizenSkin_walk_0 and CitizenSkin_walk_1.
        skins.charSkins = new[] { Skin("CitizenSkin", skins), Skin("BikerSkin", skins) };
        skins.policemanSkin = Skin("PolicemanSkin", skins);
    }

    static Skin Skin(string name, SkinController skins)
    {
        Skin skin = Obj(name, skins.gameObject).AddComponent<Skin>();
        skin.normalSpriteSet = Sprites(name + "_walk_0", name + "_walk_1");
        return skin;
    }

    static void Audio()
    {
        AudioScript audio = Obj("Audio").AddComponent<AudioScript>();
        // Nothing here adds this AudioSource. It exists only if AddComponent added it for a
        // RequireComponent attribute on AudioScript, and it is null otherwise.
        audio.oneShotSoundsSource = audio.GetComponent<AudioSource>();
        audio.loopSoundSource = Obj("LoopSound", audio.gameObject).AddComponent<AudioSource>();
        audio.sources = new[] { audio.oneShotSoundsSource, audio.loopSoundSource };
    }
}
