using UnityEngine;

/// <summary>
/// The player in play. Status 1 makes Store_AirStrike use this script's isStoreActive.
/// </summary>
public class ActivityPlayer : MonoBehaviour {

    public bool isStoreActive;

    void Start() {
        SettingsGame.SetGameStatus(1);
    }
}
