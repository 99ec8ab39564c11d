/*
 * Persistent singleton holding the best score, loaded from PlayerPrefs in Awake and written by
 * SaveNewBestScore, plus static wrappers that forward banner calls to AdPlugin when an instance
 * exists. The static members work without an instance, but bestScore is only loaded once an Awake
 * has run.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

    public static Settings Instance;

    public static int bestScore;
    public static bool isGameStarted;
    public bool dontDestroy = true;

    public static string bestScoreSaveKey = "BestScore";
    

    void Awake()
    {
        if (dontDestroy)
        {
            if (Instance != null)
            {
                Destroy(this.gameObject);
            }
            else
            {

                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }

        // Also runs in a duplicate that is being destroyed, which only reloads the same value.
        bestScore = GetBestScore();
    }

	void Start () {
	
	}

	void Update () {
	
	}

    public static int GetBestScore()
    {
        // GetInt returns 0 when no score has been saved.
        return PlayerPrefs.GetInt(bestScoreSaveKey);
    }

    public static void SaveNewBestScore(int value)
    {
        bestScore = value;
        // Unlike Menu.MuteSound, no PlayerPrefs.Save follows, so the write reaches disk when Unity
        // next saves preferences.
        PlayerPrefs.SetInt(bestScoreSaveKey, value);
    }

    public static void ReloadNormalBanner()
    {
        if (AdPlugin.Instance)
        {
            AdPlugin.Instance.ReloadNormalBanner();
        }
    }

    public static void ShowInterstitialBanner()
    {
        if (AdPlugin.Instance)
        {
            AdPlugin.Instance.ShowInterstitialBanner();
        }
    }
}
