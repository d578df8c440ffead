/*
 * Menu screens as bit flags, one bit per menu from bit 0 to bit 24, so one value can hold any set
 * of menus. Combine members with | and test them with & or HasFlag: MainMenu | Pause is 8 + 256 =
 * 264. No member is zero, so default(Menus) matches no menu.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Flags]
    public enum Menus
    {
        Popup = 1 << 0, // 1
        Tutorial = 1 << 1,
        Splash = 1 << 2, // 4
        MainMenu = 1 << 3, // 8
        Option = 1 << 4, // 16
        Store = 1 << 5, // 32 // Coins And Power Up
        FreeCoin = 1 << 6, // 64
        GameOver = 1 << 7, // 128
        Pause = 1 << 8, // 256
        Gameplay = 1 << 9, // 512        
        MPOption = 1 << 10,      // 1024
        MPFriendList = 1 << 11,   // 2048
        MPBetScreen = 1 << 12,    //4096
        MPRandomFind = 1 << 13,   // 8192
        Language = 1 << 14, // 16384
        AboutUs = 1 << 15, // 32768
        MoreGames = 1 << 16,   // 65536
        Leaderbard = 1 << 17,   // 131072
        Achievements = 1 << 18,   // 262144
        Missions = 1 << 19,   // 524288
        ControlSelection = 1 << 20,   //1048576
        LevelSelection = 1 << 21,   // 2097152
        CharacterSelection = 1 << 22,   //4194304
        Wait = 1 << 23,   //8388608
        Social = 1 << 24,    //16777216
    }
}
