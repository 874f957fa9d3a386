/*
 * Draws the air strike store overlay in raw screen coordinates, shared by the main menu and the
 * in-game screen. The SettingsGame game status picks which owner's isStoreActive flag controls
 * whether it shows: status 0 uses mainmenu, and any other status uses activityPlayer. While that
 * flag is set, OnGUI draws a full-screen backdrop, a title, a Back button that clears the flag and
 * hides store_popup, and three purchase buttons that each call a different method on openIabTest.
 */
using UnityEngine;

public class Store_AirStrike : MonoBehaviour {

    // Buttons and Styles

    // Start Menu
    public GUIStyle wMenu;

    // Back
    public GUIStyle btnBack;

    // Select
    public GUIStyle btnSelectAirStrike10;
    public GUIStyle btnSelectAirStrike25;
    public GUIStyle btnSelectAirStrike50;

    // Components
    public MainMenu mainmenu;
    public ActivityPlayer activityPlayer;

    // Background texture
    public Texture bgPause;

    // Prefabs

    public GameObject store_popup;

    // Scripts

    public OpenIABTest openIabTest;

    //Google Analytics	
    public GoogleAnalyticsV3 google_Analytics;

    void Start() {

        // Integer division, so the title font is 49 on a 1280-wide screen.
        wMenu.fontSize = Screen.width / 26;

        //Google Analytics	
        if (google_Analytics != null) {
            google_Analytics.LogScreen("Store");
        }
    }

    /// <summary>
    /// No GUI.matrix is set here, so every rect is in real pixels computed from the screen size. On
    /// a 1280x800 screen the three purchase buttons start at x 266.7, 537.8 and 800, and each is
    /// 213.3 wide and 216.2 tall.
    /// </summary>
    void OnGUI() {
        
        if (SettingsGame.GetGameStatus() == 0) {

            if (mainmenu.isStoreActive == true) {

                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgPause);
                GUI.Label(new Rect(Screen.width / 2.8f, Screen.height / 4.5f, Screen.width / 8, Screen.height / 10), "Buy Air Strikes", wMenu);

                // Back sits a quarter of the width in from the right edge, at 1280 - 304.8 = 975.2
                // on a 1280-wide screen.
                if (GUI.Button(new Rect(Screen.width - Screen.width / 4.2f, Screen.height / 5.5f, Screen.width / 20.4f, Screen.height / 13), string.Empty, btnBack)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    mainmenu.isStoreActive = false;
                    store_popup.gameObject.SetActive(false);
                }

                if (GUI.Button(new Rect(Screen.width / 4.8f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike10)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_10();
                }

                if (GUI.Button(new Rect(Screen.width / 2.38f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike25)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_25();
                }

                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike50)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_50();
                }

            }
        }
        else {

            if (activityPlayer.isStoreActive == true) {

                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgPause);
                GUI.Label(new Rect(Screen.width / 2.8f, Screen.height / 4.5f, Screen.width / 8, Screen.height / 10), "Buy Air Strikes", wMenu);

                if (GUI.Button(new Rect(Screen.width - Screen.width / 4.2f, Screen.height / 5.5f, Screen.width / 20.4f, Screen.height / 13), string.Empty, btnBack)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    activityPlayer.isStoreActive = false;
                    store_popup.gameObject.SetActive(false);
                    // Only the in-game branch sets the time scale to 1, so gameplay runs at normal
                    // speed once the store closes.
                    Time.timeScale = 1;
                }

                if (GUI.Button(new Rect(Screen.width / 4.8f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike10)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_10();
                }

                if (GUI.Button(new Rect(Screen.width / 2.38f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike25)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_25();
                }

                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.35f, Screen.width / 6f, Screen.height / 3.7f), string.Empty, btnSelectAirStrike50)) {
                    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                    openIabTest.CallkAirstrike_50();
                }
            }
        }

    }
}
