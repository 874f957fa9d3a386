/*
 * Mission 3 selection screen, using the same layout scheme as the other mission screens but with
 * only a Previous button for navigation. OnGUI scales the 800x480 rects to the screen and lets the
 * player pick mission 3 once three missions are unlocked, showing a locked label in its place
 * otherwise. The pick and Back both play a click sound before loading a scene.
 */
using UnityEngine;

public class MissionSelect3 : MonoBehaviour {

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

        // Fonts scale with width only, and the locked style gets the smaller size: 32 against 53
        // on a 1280-wide screen.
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

        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
        GameObject.Find("__SoundsGame").transform.position = GameObject.Find("Main Camera").transform.position;
    }

    void Update() {
    }

    void OnGUI() {
        // These are recomputed on every GUI pass, so the layout follows a change in screen size
        // while the screen is open.
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Label(lblText_R, string.Empty, lblText);
        GUI.DrawTexture(background_R, background);

        if (GUI.Button(btnPrevious_R, string.Empty, btnPrevious)) {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Desert");
        }

        // With the unlock count at 2 or below the button is never drawn, so SetGameMission(3)
        // cannot be reached from here.
        if (3 <= MissionUnlocked) {
            if (GUI.Button(levelSelect_R, string.Empty, levelSelect)) {
                SettingsGame.SetGameMission(3);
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

    /// <summary>
    /// Shared exit for a mission pick: the status is reset and the click sound played, then
    /// SelectLevel is loaded.
    /// </summary>
    private void ChangeScene() {

        SettingsGame.SetGameStatus(0);
        GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
        Application.LoadLevel("SelectLevel");
    }
}
