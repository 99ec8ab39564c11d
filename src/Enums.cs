/// <summary>
/// Named options that the scripts share: menus and their states, music play order, blinker endings,
/// weapons, and character and NPC kinds.
/// </summary>
public enum MenuType { MainMenu, GameMenu }

public enum MenuState { MainMenu, Game, PauseGame, WinMenu, LooseMenu }

public enum MusicPlayerMode { NormalPlay, RandomPlay }

public enum SpriteBlinkerEndAction { None, SpriteOff }

// In the order of UIController's weapon icons.
public enum WeaponType { None, Pistol, Rifle, Shotgun }

public enum CharacterType { Player, NPC }

public enum NPCType { None, Policeman }
