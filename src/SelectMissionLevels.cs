/*
 * Level grid for the chosen mission. Start reads the per-mission unlock counts and the mission
 * number from SettingsGame, and OnGUI draws ten level buttons for that mission in an 800x480
 * layout scaled to the screen. Levels are numbered globally from 1 to 30, ten per mission, and
 * GetRect maps each global number to its Rect field. Unlocked levels show a number and, when
 * clicked, store the global level number and go through ChangeScene to the Loading scene, while
 * locked ones draw an inert button. Back returns to the jungle mission screen, and on Android the
 * hardware back key returns to the main menu.
 */
using UnityEngine;

public class SelectMissionLevels : MonoBehaviour {

    public GUIStyle levelSelect;
    public GUIStyle levelSelectLocked;
    public GUIStyle btnBack;

    public GUIStyle lblText;
    public Rect lblText_R;

    public GUIStyle lblBg;
    public Rect lblBg_R;

    public Rect btnBack_R;

    private float rx;
    private float ry;

    /// <summary>
    /// Each rect belongs to one global level number and is given in 800x480 layout units. Missions
    /// 1, 2 and 3 use lev_1 to lev_10, lev_11 to lev_20 and lev_21 to lev_30.
    /// </summary>
    public Rect lev_1;
    public Rect lev_2;
    public Rect lev_3;
    public Rect lev_4;
    public Rect lev_5;
    public Rect lev_6;
    public Rect lev_7;
    public Rect lev_8;
    public Rect lev_9;
    public Rect lev_10;
    public Rect lev_11;
    public Rect lev_12;
    public Rect lev_13;
    public Rect lev_14;
    public Rect lev_15;
    public Rect lev_16;
    public Rect lev_17;
    public Rect lev_18;
    public Rect lev_19;
    public Rect lev_20;
    public Rect lev_21;
    public Rect lev_22;
    public Rect lev_23;
    public Rect lev_24;
    public Rect lev_25;
    public Rect lev_26;
    public Rect lev_27;
    public Rect lev_28;
    public Rect lev_29;
    public Rect lev_30;

    /// <summary>
    /// Unlock counts are compared with global level numbers, so a mission 2 count of 13 opens
    /// levels 11 to 13.
    /// </summary>
    private int levelsM1Unlocked;
    private int levelsM2Unlocked;
    private int levelsM3Unlocked;
    private int MissionSelect;

    private float native_width = 800f;
    private float native_height = 480f;

    private float incX;
    private float incY;

    private float w = Screen.width;
    private float h = Screen.height;

    private bool printed;

    /// <summary>
    /// Values are read once here, so an unlock made while this screen stays open does not show
    /// until the scene loads again.
    /// </summary>
    void Start() {

        levelsM1Unlocked = SettingsGame.GetGameLevelM1Unlocked();
        levelsM2Unlocked = SettingsGame.GetGameLevelM2Unlocked();
        levelsM3Unlocked = SettingsGame.GetGameLevelM3Unlocked();
        MissionSelect = SettingsGame.GetGameMission();

        incX = Screen.width / 6.8f;
        incY = Screen.width / 10.5f;

        SettingsGame.SetGameStatus(0);
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
        GameObject.Find("__SoundsGame").transform.position = GameObject.Find("Main Camera").transform.position;
    }
    /// <summary>
    /// Only 1 to 30 map to a field. Any other index gets a fallback rect built from raw Screen
    /// sizes rather than layout units, but OnGUI never passes such an index.
    /// </summary>
    private Rect GetRect(int index) {
        switch (index) {

            case 1:
                return lev_1;
            case 2:
                return lev_2;
            case 3:
                return lev_3;
            case 4:
                return lev_4;
            case 5:
                return lev_5;
            case 6:
                return lev_6;
            case 7:
                return lev_7;
            case 8:
                return lev_8;
            case 9:
                return lev_9;
            case 10:
                return lev_10;
            case 11:
                return lev_11;
            case 12:
                return lev_12;
            case 13:
                return lev_13;
            case 14:
                return lev_14;
            case 15:
                return lev_15;
            case 16:
                return lev_16;
            case 17:
                return lev_17;
            case 18:
                return lev_18;
            case 19:
                return lev_19;
            case 20:
                return lev_20;
            case 21:
                return lev_21;
            case 22:
                return lev_22;
            case 23:
                return lev_23;
            case 24:
                return lev_24;
            case 25:
                return lev_25;
            case 26:
                return lev_26;
            case 27:
                return lev_27;
            case 28:
                return lev_28;
            case 29:
                return lev_29;
            case 30:
                return lev_30;

            default:
                return new Rect(Screen.width / 17.9f, Screen.height / 6.5f, Screen.width / 15, Screen.width / 15);
        }
    }
    void OnGUI() {
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Label(lblBg_R, string.Empty, lblBg);
        GUI.Label(lblText_R, string.Empty, lblText);

        // A MissionSelect outside 1 to 3 draws no level buttons, leaving only the background, the
        // title and the Back button.
        switch (MissionSelect) {

            case 1:

                for (int j = 1; j <= 10; j++) {
                    if (j <= 10) {
                        // A level at or below the mission 1 count gets a numbered, clickable
                        // button; with a count of 0 all ten are drawn locked.
                        if (j <= levelsM1Unlocked) {
                            Rect levelRect = GetRect(j);

                            if (GUI.Button(levelRect, j.ToString(), levelSelect)) {
                                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                                SettingsGame.SetGameLevelM1(j);
                                ChangeScene();
                            }

                        }
                        else {
                            Rect levelRect = GetRect(j);

                                // Locked levels are drawn as buttons whose click does nothing.
                                if (GUI.Button(levelRect, string.Empty, levelSelectLocked)) {
                                }
                        }
                    }
                }
                break;

            case 2:

                for (int i = 11; i <= 20; i++) {
                    if (i <= 20) {
                        if (i <= levelsM2Unlocked) {
                            Rect levelRect = GetRect(i);

                                // The caption restarts at 1 for each mission, so global level 14
                                // is shown as 4 while SetGameLevelM2 below still receives 14.
                                if (GUI.Button(levelRect, ((i - 10).ToString()), levelSelect)) {
                                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                                    SettingsGame.SetGameLevelM2(i);
                                    ChangeScene();
                                }

                        }
                        else {
                            Rect levelRect = GetRect(i);

                                if (GUI.Button(levelRect, string.Empty, levelSelectLocked)) {
                                }
                        }
                    }
                }
                break;

            case 3:

                for (int i = 21; i <= 30; i++) {
                    if (i <= 30) {
                        if (i <= levelsM3Unlocked) {
                            Rect levelRect = GetRect(i);

                            // This uses the same scheme as mission 2, offset by 20: level 27 shows
                            // 7 and is stored as 27.
                            if (GUI.Button(levelRect, ((i - 20).ToString()), levelSelect)) {
                                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                                SettingsGame.SetGameLevelM3(i);
                                ChangeScene();
                            }

                        }
                        else {
                            Rect levelRect = GetRect(i);

                            if (GUI.Button(levelRect, string.Empty, levelSelectLocked)) {
                            }
                        }
                    }
                }
                break;

            default:
                break;
        }

        if (GUI.Button(btnBack_R, string.Empty, btnBack)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Jungle");
        }
    }

    /// <summary>
    /// Ad handling depends on the stored ads-free flag: 1 skips the interstitial, 0 asks the
    /// GoogleMobileAdsObj object to show one, and any other value does neither. The click sound and
    /// the Loading scene follow in every case.
    /// </summary>
    private void ChangeScene() {
        SettingsGame.SetGameStatus(0);

        if (SettingsGame.GetAdsFree() == 1) {
        } else if (SettingsGame.GetAdsFree() == 0) {
            GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
        }
        GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
        Application.LoadLevel("Loading");
    }

    void Update() {
        // Escape is how the Android back key reaches Input, so this check runs only on Android
        // builds.
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                Application.LoadLevel("Mainmenu");
            }
        }
    }
}
