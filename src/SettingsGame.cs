using UnityEngine;

/// <summary>
/// Game settings, kept as ints in PlayerPrefs. Level values are global indices: mission 2 holds
/// 11-20 and mission 3 holds 21-30, so each mission starts with its first level unlocked.
/// </summary>
public static class SettingsGame {

    public static int GetMissionUnlocked() {
        return PlayerPrefs.GetInt("MissionUnlocked", 1);
    }

    // 0 in the menus, 1 in play.
    public static int GetGameStatus() {
        return PlayerPrefs.GetInt("GameStatus", 0);
    }

    public static void SetGameStatus(int status) {
        PlayerPrefs.SetInt("GameStatus", status);
    }

    public static int GetGameMission() {
        return PlayerPrefs.GetInt("GameMission", 1);
    }

    public static void SetGameMission(int mission) {
        PlayerPrefs.SetInt("GameMission", mission);
    }

    public static int GetGameLevelM1Unlocked() {
        return PlayerPrefs.GetInt("GameLevelM1Unlocked", 1);
    }

    public static int GetGameLevelM2Unlocked() {
        return PlayerPrefs.GetInt("GameLevelM2Unlocked", 11);
    }

    public static int GetGameLevelM3Unlocked() {
        return PlayerPrefs.GetInt("GameLevelM3Unlocked", 21);
    }

    // The level chosen to play.
    public static void SetGameLevelM1(int level) {
        PlayerPrefs.SetInt("GameLevelM1", level);
    }

    public static void SetGameLevelM2(int level) {
        PlayerPrefs.SetInt("GameLevelM2", level);
    }

    public static void SetGameLevelM3(int level) {
        PlayerPrefs.SetInt("GameLevelM3", level);
    }

    // 1 once ads removal is bought.
    public static int GetAdsFree() {
        return PlayerPrefs.GetInt("AdsFree", 0);
    }
}
