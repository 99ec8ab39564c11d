using UnityEngine;

public class Game : MonoBehaviour {

    public static Game Instance;

    public Character player;
    public int cash;

    // The day's time in seconds, and how many of them go by in a second of play.
    public float dayTime = 8 * 3600;
    public float dayTimeSpeed = 60f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        dayTime += Time.deltaTime * dayTimeSpeed;
    }

    public string GetDayTime()
    {
        return Helper.SecondsToTime(dayTime);
    }

    public Character GetPlayer()
    {
        return player;
    }

    // Brings the player back with full HP, on foot and able to move.
    public void RespawnPlayer()
    {
        player.HP = player.maxHP;
        player.GetPlayerActionsScript().driveCar = false;
        player.GetComponent<PlayerMove>().PlayerRespawn();
    }
}
