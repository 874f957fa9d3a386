/*
 * Keeps one persistent banner background across scene loads and draws it on each GUI pass in a
 * 1280x800 layout scaled to the screen.
 */
using UnityEngine;

public class show_banner : MonoBehaviour {

    // Internal
    private static bool objCreated = false;
    private float rx;
    private float ry;

    public GUIStyle banner_bg;
    public Rect banner_bgR;

    private float native_width = 1280f;
    private float native_height = 800f;

    /// <summary>
    /// The static flag lets only the first instance survive; a copy in a later scene finds it set
    /// and destroys itself.
    /// </summary>
    void Awake() {
        if (!objCreated) {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
        }
        else {
            Destroy(gameObject);
        }
    }

    void Start() {
    }

    void Update() {
    }

    void OnGUI() {

        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Label(banner_bgR, string.Empty, banner_bg);
    }
}
