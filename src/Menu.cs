/*
 * Keeps the saved mute setting and drives the pause, win and lose panels. Awake reads "AudioMute"
 * from PlayerPrefs (1 means sound on, 0 muted), applies it to AudioListener.volume, and picks the
 * state from the loaded scene name. For a game menu, Update shows the win or lose panel while the
 * state says so and lowers the listener volume outside play. GameOver and Win only set the state,
 * so their panel appears on the next Update.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    public static Menu Instance;

    public MenuType menuType;
    public MenuState state;
    public GameObject gameMenuButton;
    public GameObject gameMenu;
    public GameObject winMenu;
    public GameObject looseMenu;

    bool audioMuted;
    /// <summary>
    /// Either 1 or 0; this is the listener volume restored whenever the state returns to Game.
    /// </summary>
    int audioVol = 1;

    void Awake()
    {
        Instance = this;
        // Defaults to 1, so a first launch has sound on.
        audioVol = PlayerPrefs.GetInt("AudioMute", 1);
        AudioListener.volume = audioVol;
        if (audioVol == 0)
        {
            audioMuted = true;
        }
        else
        {
            audioMuted = false;
        }

        // Reset Time.timeScale in Awake() so a freshly loaded scene never starts paused.
        Time.timeScale = 1;
        if (Application.loadedLevelName == "game")
        {
            state = MenuState.Game;
        }
        else if (Application.loadedLevelName == "menu")
        {
            state = MenuState.MainMenu;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        
    }

    void Update()
    {
        // This is for gamemenu.
        if (menuType == MenuType.GameMenu)
        {
            switch (state)
            {
                // Called every frame while the state holds, so the panel is re-activated each
                // frame.
                case MenuState.WinMenu: ShowWinMenu();
                    break;
                case MenuState.LooseMenu: ShowLooseMenu();
                    break;
            }

            if (audioMuted == false)
            {
                if (state == MenuState.Game)
                {
                    AudioListener.volume = audioVol;
                }
                else
                {
                    // Win, lose and pause play at 0.3 volume; when muted this block is skipped and
                    // volume stays at the 0 set by MuteSound.
                    AudioListener.volume = 0.3f;
                }
            }
        }
    }

    public void MuteSound(bool value)
    {
        audioMuted = value;
        // Muting gives 0, unmuting 1; the same number is saved and applied.
        audioVol = (audioMuted == true) ? 0 : 1;
        AudioListener.volume = audioVol;
        PlayerPrefs.SetInt("AudioMute", audioVol);
        PlayerPrefs.Save();
    }

    public bool IsSoundMuted()
    {
        return audioMuted;
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    // Method to show game menu
    public void ShowGameMenu()
    {
        state = MenuState.PauseGame;
        Time.timeScale = 0f;
        gameMenu.SetActive(true);
        gameMenuButton.SetActive(false);
    }

    void ShowWinMenu()
    {
        winMenu.SetActive(true);
        gameMenuButton.SetActive(false);
    }

    void ShowLooseMenu()
    {
        Time.timeScale = 0f;
        looseMenu.SetActive(true);
        // Runs every frame while lost, re-pausing time and re-muting the sources AudioScript
        // lists.
        AudioScript.Instance.MuteSounds(true);
        gameMenuButton.SetActive(false);
    }

    void CloseAllMenu()
    {
        winMenu.SetActive(false);
        looseMenu.SetActive(false);
        gameMenu.SetActive(false);
        Time.timeScale = 1f;
    }

    public void CloseGameMenu()
    {
        // Returning to Game lets the next Update restore full listener volume.
        state = MenuState.Game;
        Time.timeScale = 1f;
        gameMenu.SetActive(false);
        gameMenuButton.SetActive(true);
    }

    public void GameOver()
    {
        state = MenuState.LooseMenu;
    }

    public void Win()
    {
        state = MenuState.WinMenu;
    }
}
