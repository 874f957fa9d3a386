using UnityEngine;

/// <summary>
/// Main menu. Status 0 makes Store_AirStrike use this script's isStoreActive, also when the saved
/// status is still 1 from play.
/// </summary>
public class MainMenu : MonoBehaviour {

    public bool isStoreActive;

    void Start() {
        SettingsGame.SetGameStatus(0);
    }
}
