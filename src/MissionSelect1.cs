/*
 * Draws a screen with a single mission button for mission 1, plus Next and Back buttons, scaled
 * from an 800x480 layout to the current screen. Start reads the unlock count, sizes the button
 * fonts and offsets from the screen size, sets the game status to 0 and tells the music object to
 * play track 1. OnGUI then redraws every frame, and choosing mission 1 stores it through
 * SettingsGame before ChangeScene loads the level list.
 */
using UnityEngine;

public class MissionSelect1 : MonoBehaviour {

    public GUIStyle lblText;
    public Rect lblText_R;

    public GUIStyle levelSelect;
    public GUIStyle levelSelectLocked;
    public GUIStyle btnBack;
    public GUIStyle btnNext;
    public GUIStyle btnPrevious;
    public Texture2D background;

    public Rect btnNext_R;
    public Rect btnBack_R;
    public Rect btnPrevious_R;
    public Rect levelSelect_R;

    public Rect background_R;

    //INTERNAL
    private float native_width = 800f;
    private float native_height = 480f;
    private int MissionUnlocked;
    private float incX;
    private float incY;
    private float rx;
    private float ry;

    public GameObject MusGame;

    void Start() {

        MissionUnlocked = SettingsGame.GetMissionUnlocked();

        // Integer division, so the font size steps with screen width: at 1280 pixels wide it is
        // 53, at 800 it is 33.
        levelSelect.fontSize = Screen.width / 24;
        levelSelectLocked.fontSize = Screen.width / 40;

        Vector2 levelSelectOffset = levelSelect.contentOffset;
        levelSelectOffset.y = (Screen.height / 38);
        levelSelect.contentOffset = levelSelectOffset;

        levelSelectOffset = levelSelect.contentOffset;
        levelSelectOffset.x = (Screen.width / 40);
        levelSelect.contentOffset = levelSelectOffset;

        Vector2 levelSelectLockedOffset = levelSelectLocked.contentOffset;
        levelSelectLockedOffset.y = (Screen.height / 32);
        levelSelectLocked.contentOffset = levelSelectLockedOffset;

        incX = Screen.width / 6.8f;
        incY = Screen.width / 10.5f;

        SettingsGame.SetGameStatus(0);

        GameObject.Find("__MusicGame").SendMessage("PlayMusic", 1);
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
    }

    void Update() {
    }

    void OnGUI() {
        // Scale factors between the real screen and the 800x480 layout the Rect fields are
        // authored in; at 1600x960 both are 2, so every rect is drawn twice as large.
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Label(lblText_R, string.Empty, lblText);
        GUI.DrawTexture(background_R, background);

        if (GUI.Button(btnNext_R, string.Empty, btnNext)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Desert");
        }

        // This button is drawn without checking MissionUnlocked, so mission 1 can always be
        // selected.
        if (GUI.Button(levelSelect_R, string.Empty, levelSelect)) {
            SettingsGame.SetGameMission(1);
            ChangeScene();
        }

        if (GUI.Button(btnBack_R, string.Empty, btnBack)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Mainmenu");
        }
    }

    private void ChangeScene() {

        SettingsGame.SetGameStatus(0);
        GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
        Application.LoadLevel("SelectLevel");
    }
}
