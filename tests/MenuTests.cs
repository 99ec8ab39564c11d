// The menus, sound setting, quit and the settings panel.
public class MenuTests : SceneTest
{
    [Fact]
    public void PauseStopsTimeAndDimsVolumeAndResumeBringsThemBack()
    {
        Load("game");
        Game game = Game.Instance;
        Menu.Instance.ShowGameMenu();
        // The day time is read after pausing, so it must stay unchanged through the five frames.
        float day = game.dayTime;
        Frames(5);
        Assert.Equal(day, game.dayTime);
        Assert.True(Find("GameMenu").activeSelf);
        Assert.False(Find("MenuButton").activeSelf);
        // The pause lowers the listener volume to 0.3, and closing the menu restores 1 while the
        // clock runs on.
        Assert.Equal(0.3f, AudioListener.volume);

        Menu.Instance.CloseGameMenu();
        Frames(5);
        Assert.True(game.dayTime > day);
        Assert.False(Find("GameMenu").activeSelf);
        Assert.True(Find("MenuButton").activeSelf);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void WinShowsItsScreenAndLossAlsoPausesAndMutes()
    {
        Load("game");
        Menu.Instance.Win();
        Frames(1);
        Assert.True(Find("WinMenu").activeSelf);
        Assert.False(Find("MenuButton").activeSelf);
        // A win shows its screen but leaves time running, unlike a loss, which stops time and
        // mutes every source.
        Assert.Equal(1f, Time.timeScale);

        Load("game");
        Menu.Instance.GameOver();
        Frames(1);
        Assert.True(Find("LooseMenu").activeSelf);
        Assert.False(Find("MenuButton").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.All(AudioScript.Instance.sources, s => Assert.True(s.mute));
    }

    [Fact]
    public void MutedSoundIsSavedAndReadBackAfterARestart()
    {
        Load("menu");
        Assert.Equal("sound_on", Get<UIButton>("SoundButton").normalSprite);
        // Muting sets the listener volume to 0 and swaps which of the two indicator objects is
        // shown.
        UIController.Instance.MuteSounds();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Find("SoundOffOk").activeSelf);
        Assert.False(Find("SoundOnOk").activeSelf);

        // The restart keeps the saved prefs file, which the base constructor deletes only before
        // the test, so the muted state is read back and the sound button starts on its off sprite.
        Engine.Restart();
        Load("menu");
        Assert.True(Menu.Instance.IsSoundMuted());
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Find("SoundOffOk").activeSelf);
        Assert.Equal("sound_off", Get<UIButton>("SoundButton").normalSprite);
        // Clicking the toggle swaps the button sprite back to on.
        Get<ToggleImage>("SoundButton").OnClick();
        Assert.Equal("sound_on", Get<UIButton>("SoundButton").normalSprite);

        UIController.Instance.UnmuteSounds();
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Find("SoundOnOk").activeSelf);
        Assert.False(Find("SoundOffOk").activeSelf);
    }

    [Fact]
    public void QuitWritesTheSettingsAndEnds()
    {
        Load("menu");
        Settings.SaveNewBestScore(42);
        // Quitting writes the best score out, since after a restart it reads 42.
        Menu.Instance.QuitGame();
        Assert.True(Engine.quit);

        Engine.Restart();
        Assert.Equal(42, Settings.GetBestScore());
    }

    [Fact]
    public void StateFollowsTheSceneNameAndTimeRunsAfterALoad()
    {
        Load("game");
        // The menu state follows the name of the loaded scene.
        Assert.Equal(MenuState.Game, Menu.Instance.state);
        Menu.Instance.ShowGameMenu();
        // The game menu was left open in the game scene, yet loading the main menu sets the time
        // scale back to 1.
        Load("menu");
        Assert.Equal(MenuState.MainMenu, Menu.Instance.state);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SettingsPanelHidesTheControlsAndClosingShowsTheSetThatFits()
    {
        Load("game");
        UIController ui = UIController.Instance;
        // Opening settings hides the HUD and both sets of controls.
        ui.ShowSettings();
        Assert.True(Find("SettingsPanel").activeSelf);
        Assert.False(Find("HUD").activeSelf);
        Assert.False(Find("CharacterControls").activeSelf);
        Assert.False(Find("CarControls").activeSelf);

        // With driveCar set, closing settings shows the car controls rather than the character
        // controls.
        Get<PlayerActions>("Player").driveCar = true;
        ui.CloseSettings();
        Assert.False(Find("SettingsPanel").activeSelf);
        Assert.True(Find("HUD").activeSelf);
        Assert.True(Find("CarControls").activeSelf);
        Assert.False(Find("CharacterControls").activeSelf);
    }
}
