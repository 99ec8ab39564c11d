/*
 * Scene singleton that hands out character skins: a policeman always gets policemanSkin and any
 * other NPC type a random entry from charSkins. charType plays no part in the choice.
 */
using UnityEngine;

public class SkinController : MonoBehaviour {

    public static SkinController Instance;

    public Skin[] charSkins;
    public Skin policemanSkin;

    void Awake()
    {
        Instance = this;

        InitAwake();
    }
	
	void Start () 
    {
        InitStart();
	}
	
	void Update () 
    {
	
	}

    void InitAwake()
    {

    }

    void InitStart()
    {

    }

    public Skin GetSkin(CharacterType charType, NPCType npcType = NPCType.None)
    {
        if (npcType == NPCType.Policeman)
            return policemanSkin;
        else
            return charSkins[Random.Range(0, charSkins.Length)];
    }
}
