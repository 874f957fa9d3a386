/*
 * Mission 2 selection screen drawn in an 800x480 layout scaled to the screen. Start reads the
 * mission unlock count, sizes fonts and offsets from the screen, and places the music and sound
 * objects at the Main Camera's position. Each OnGUI pass draws Next and Previous buttons that load
 * the neighbouring mission screens, then either the mission button or a locked label, and a Back
 * button to the main menu.
 */
using UnityEngine;

public class MissionSelect2 : MonoBehaviour {

    public GUIStyle lblText;
    public Rect lblText_R;

    public GUIStyle levelSelect;
    public GUIStyle levelSelectLocked;
    public Rect levelSelectLocked_R;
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

    void Start() {

        MissionUnlocked = SettingsGame.GetMissionUnlocked();

        levelSelect.fontSize = Screen.width / 24;
        levelSelectLocked.fontSize = Screen.width / 40;

        Vector2 levelSelectOffset = levelSelect.contentOffset;
        // Screen.height / 38 is integer division done before the float assignment, so on a
        // 480-pixel screen the offset is 12, not 12.63.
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

        // GameObject.Find returns null when no object has the name, so these lines expect
        // __MusicGame, __SoundsGame and Main Camera to exist in the scene.
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
        GameObject.Find("__SoundsGame").transform.position = GameObject.Find("Main Camera").transform.position;
    }

    void Update() {
    }

    void OnGUI() {
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Label(lblText_R, string.Empty, lblText);
        GUI.DrawTexture(background_R, background);

        if (GUI.Button(btnNext_R, string.Empty, btnNext)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Water");
        }

        if (GUI.Button(btnPrevious_R, string.Empty, btnPrevious)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Jungle");
        }

        // Mission 2 opens once the unlock count is at least 2; with a count of 1 only the locked
        // label is drawn and nothing here can be clicked.
        if (2 <= MissionUnlocked) {
            if (GUI.Button(levelSelect_R, " ", levelSelect)) {
                SettingsGame.SetGameMission(2);
                ChangeScene();
            }
        }
        else {
            GUI.Label(levelSelectLocked_R, string.Empty, levelSelectLocked);
        }

        if (GUI.Button(btnBack_R, string.Empty, btnBack)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Mainmenu");
        }
    }

    private void ChangeScene() {

        // Status 0 is the value Store_AirStrike reads to choose its menu-side store rather than
        // the in-game one.
        SettingsGame.SetGameStatus(0);
        GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
        Application.LoadLevel("SelectLevel");
    }
}
