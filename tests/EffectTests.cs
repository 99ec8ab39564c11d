// The blinker, toast, link, items, lifetime, visibility, best score and ads, skins.
public class EffectTests : SceneTest
{
    [Fact]
    public void StaticBlinkerStartsAfterItsDelayFadesAndStopsForGood()
    {
        Load("game");
        UI2DSprite sprite = Get<UI2DSprite>("Blinker");
        // The load frame plus 45 more still fall inside the blinker's start delay; ten frames
        // later it has switched on.
        Frames(45);
        Assert.False(sprite.enabled);
        Frames(10);
        Assert.True(sprite.enabled);
        Frames(75);
        // Midway through a fade the alpha sits near 0.5.
        Assert.InRange(sprite.alpha, 0.4f, 0.6f);
        Frames(100);
        // When blinking ends, the sprite is turned off and its alpha is reset to 1, and the long
        // wait afterwards shows that a static blinker does not start again.
        Assert.False(sprite.enabled);
        Assert.Equal(1f, sprite.alpha);
        Frames(200);
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void BlinkerStartsAndStopsOnCall()
    {
        Load("game");
        SpriteBlinker blinker = Get<SpriteBlinker>("Blinker");
        // Clearing isStatic hands starting and stopping to the calls below instead of the delay.
        blinker.isStatic = false;
        blinker.StartBlink();
        Frames(75);
        Assert.True(blinker.effectSprite.enabled);
        Assert.InRange(blinker.effectSprite.alpha, 0.4f, 0.6f);
        blinker.StopBlink();
        // StopBlink acts at once, mid-fade, without waiting for a frame.
        Assert.False(blinker.effectSprite.enabled);
        Assert.Equal(1f, blinker.effectSprite.alpha);
    }

    [Fact]
    public void ToastShowsItsTextFadesAndGoes()
    {
        Load("game");
        GameObject toast = Find("Toast");
        toast.GetComponent<Toast>().SetText("Saved");
        toast.SetActive(true);
        Frames(1);
        Assert.Equal("Saved", toast.GetComponent<UILabel>().text);
        // Twenty-five frames after the toast is shown, its label is about half faded, and 30
        // frames later the toast object has been destroyed.
        Frames(25);
        Assert.InRange(toast.GetComponent<UILabel>().alpha, 0.45f, 0.55f);
        Frames(30);
        Assert.Null(Find("Toast"));
    }

    [Fact]
    public void LinkButtonOpensItsUrl()
    {
        Load("menu");
        OpenUrl link = Get<OpenUrl>("Link");
        // Send calls the OnClick handler the way a button message would, and the engine logs the
        // URL it opens.
        Assert.Contains("Application.OpenURL: " + link.URL, Log(() => Send(link, "OnClick")));
    }

    [Fact]
    public void ItemsFoundInTheDatabaseAreEquippedAndUnknownOnesSkipped()
    {
        // Loading without a frame lets the test set the item IDs before any frame runs.
        Scenes.Load("game");
        Get<EquipItems>("Player").itemIDs = new[] { 2, 99 };
        // ID 99 is not in the database, so it is logged and skipped, while ID 2 is still equipped.
        Assert.Contains("Can't resolve the item ID of 99", Log(() => Frames(1)));
        InvGameItem item = Assert.Single(Get<InvEquipment>("Player").equippedItems);
        Assert.Equal(2, item.id);
        // The equipped item gets a level within its base item's range and a defined quality.
        Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
        Assert.True(Enum.IsDefined(item.quality));
        // The component removes itself once it has equipped the items.
        Assert.Null(Get<EquipItems>("Player"));
    }

    [Fact]
    public void EffectIsDestroyedAfterItsLifetimeOfGameTime()
    {
        Load("game");
        Menu.Instance.ShowGameMenu();
        // With the game menu open, 200 frames use none of the effect's lifetime, because the
        // lifetime counts game time and the pause stops it.
        Frames(200);
        Assert.NotNull(Find("Effect"));
        Menu.Instance.CloseGameMenu();
        Frames(95);
        Assert.NotNull(Find("Effect"));
        // The lifetime ends between 95 and 105 unpaused frames.
        Frames(10);
        Assert.Null(Find("Effect"));
    }

    [Fact]
    public void NpcIsParkedUnderItsSpriteWhileUnseen()
    {
        Load("game");
        Transform sprite = Find("NPCSprite").transform;
        GameObject npc = Find("NPC");
        // Marking the sprite unseen swaps the hierarchy on the next frame: the sprite moves under
        // World, and the NPC is parked beneath it and deactivated; once the sprite is seen again,
        // the NPC returns under World with the sprite as its child.
        sprite.GetComponent<SpriteRenderer>().isVisible = false;
        Frames(1);
        Assert.Same(Find("World").transform, sprite.parent);
        Assert.Same(sprite, npc.transform.parent);
        Assert.False(npc.activeSelf);

        sprite.GetComponent<SpriteRenderer>().isVisible = true;
        Frames(1);
        Assert.Same(Find("World").transform, npc.transform.parent);
        Assert.Same(npc.transform, sprite.parent);
        Assert.True(npc.activeSelf);
    }

    [Fact]
    public void BestScoreIsKeptAndAdsReachTheServiceOnlyWhereItIs()
    {
        Load("menu");
        Assert.Equal(0, Settings.GetBestScore());
        Settings.SaveNewBestScore(7);
        // In the menu scene the ad calls reach the service and log their results.
        Assert.Contains("normal banner reloaded", Log(Settings.ReloadNormalBanner));
        Assert.Contains("interstitial banner shown", Log(Settings.ShowInterstitialBanner));

        Settings settings = Settings.Instance;
        Load("game");
        Load("menu");
        // Loading scenes back and forth keeps a single Settings object, and it stays the same
        // instance.
        Assert.Same(settings, Settings.Instance);
        Assert.Single(Engine.objects, o => o.name == "Settings");
        Load("game");
        // In the game scene the banner call logs nothing, while the saved best score of 7 is still
        // held.
        Assert.Equal("", Log(Settings.ReloadNormalBanner));
        Assert.Equal(7, Settings.bestScore);
    }

    [Fact]
    public void PolicemanGetsHisSkinAndOthersACharacterSkin()
    {
        Load("game");
        SkinController skins = SkinController.Instance;
        // A policeman NPC gets the dedicated skin, and an NPC with no type given gets one of the
        // general character skins.
        Assert.Same(skins.policemanSkin, skins.GetSkin(CharacterType.NPC, NPCType.Policeman));
        Assert.Contains(skins.GetSkin(CharacterType.NPC), skins.charSkins);
    }
}
