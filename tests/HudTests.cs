// The HUD, and the death screen with the respawn.
public class HudTests : SceneTest
{
    [Fact]
    public void LabelsShowWhatGameAndThePlayerHold()
    {
        Load("game");
        Character player = Get<Character>("Player");
        // Cash is zero-padded to nine digits behind the dollar sign, so 1234 shows as $000001234.
        Game.Instance.cash = 1234;
        // 50399 seconds is 13:59:59, yet the label shows 14:00, so the time is not simply
        // truncated to the minute.
        Game.Instance.dayTime = 13 * 3600 + 59 * 60 + 59;
        player.HP = 73;
        player.currentWeaponAmmo = 7;
        Frames(1);
        Assert.Equal("$000001234", Get<UILabel>("Cash").text);
        Assert.Equal("73", Get<UILabel>("HP").text);
        // Armor starts at 50 in the scene.
        Assert.Equal("50", Get<UILabel>("Armor").text);
        Assert.Equal("7", Get<UILabel>("Ammo").text);
        Assert.Equal("14:00", Get<UILabel>("DayTime").text);

        // Zero armor hides the Armor label and having no weapon hides Ammo; any armor and a weapon
        // bring both back.
        player.armor = 0;
        player.currentWeapon = WeaponType.None;
        Frames(1);
        Assert.False(Find("Armor").activeSelf);
        Assert.False(Find("Ammo").activeSelf);
        player.armor = 1;
        player.currentWeapon = WeaponType.Rifle;
        Frames(1);
        Assert.True(Find("Armor").activeSelf);
        Assert.True(Find("Ammo").activeSelf);
    }

    [Fact]
    public void WeaponIconFollowsTheWeaponType()
    {
        Load("game");
        UIController ui = UIController.Instance;
        foreach (WeaponType type in Enum.GetValues<WeaponType>())
        {
            ui.ChangeWeaponIcon(type);
            // Icons are indexed by the enum's integer value, and every value is checked.
            Assert.Same(ui.weaponIcons[(int)type], Get<UI2DSprite>("WeaponIcon").sprite2D);
        }
    }

    [Fact]
    public void ClosingTheDeathScreenRespawnsThePlayer()
    {
        Load("game");
        Character player = Get<Character>("Player");
        player.HP = 0;
        // The player dies while driving, so the respawn must also clear driveCar.
        player.GetPlayerActionsScript().driveCar = true;
        Get<PlayerMove>("Player").PlayerDeath();
        UIController.Instance.ShowDeathScreen();
        Assert.True(Find("DeathScreen").activeSelf);
        Assert.False(Find("CharacterControls").activeSelf);
        Assert.False(Find("CarControls").activeSelf);
        Input.axes["Horizontal"] = 1;
        Frames(5);
        // While the death screen is up, held input moves nothing.
        Assert.Equal(0f, player.transform.position.x);

        UIController.Instance.CloseDeathScreen();
        Frames(5);
        Assert.False(Find("DeathScreen").activeSelf);
        // Closing the screen restores 100 HP, takes the player out of the car, shows the on-foot
        // controls and lets the held input move the player again.
        Assert.Equal(100, player.HP);
        Assert.False(player.GetPlayerActionsScript().driveCar);
        Assert.True(Find("CharacterControls").activeSelf);
        Assert.False(Find("CarControls").activeSelf);
        Assert.True(player.transform.position.x > 0f);
    }
}
