using UnityEngine;

// The player's actions script.
public class PlayerActions : MonoBehaviour {

    public bool driveCar;
}
