using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the Unity editor's scene files would, with the inspector
/// values set before Awake.
/// </summary>
public static class Scenes {

    public static void Register() {
        Player.scenes["Mainmenu"] = () => {
            Camera();
            MainMenu menu = Make<MainMenu>("MainMenu");
            Make<show_banner>("Banner");
            Store(store => store.mainmenu = menu);
        };
        Player.scenes["Select-Mission-Jungle"] = () => { Camera(); Make<MissionSelect1>("MissionSelect"); };
        Player.scenes["Select-Mission-Desert"] = () => { Camera(); Make<MissionSelect2>("MissionSelect"); };
        Player.scenes["Select-Mission-Water"] = () => { Camera(); Make<MissionSelect3>("MissionSelect"); };
        Player.scenes["SelectLevel"] = () => {
            Camera();
            Make<SelectMissionLevels>("SelectLevel");
            Make<GoogleMobileAdsScript>("GoogleMobileAdsObj");
        };
        Player.scenes["Loading"] = Camera;
        Player.scenes["Game"] = () => {
            Camera();
            ActivityPlayer player = Make<ActivityPlayer>("Player");
            Store(store => store.activityPlayer = player);
            Enemy("Enemy1", new Vector3(0, 0, 0));
            Enemy("Enemy2", new Vector3(30, 2, -30));
        };
    }

    static void Camera() {
        new GameObject("Main Camera");
    }

    /// <summary>The store popup, hidden until opened, wired to the menu or the player.</summary>
    static void Store(Action<Store_AirStrike> wire) {
        Make<Store_AirStrike>("StorePopup", store => {
            wire(store);
            store.store_popup = store.gameObject;
            store.openIabTest = store.gameObject.AddComponent<OpenIABTest>();
            store.google_Analytics = store.gameObject.AddComponent<GoogleAnalyticsV3>();
        }, false);
    }

    static void Enemy(string name, Vector3 position) {
        Make<Enemy>(name, enemy => {
            enemy.gameObject.AddComponent<Animation>();
            enemy.Myself = enemy.transform;
            enemy.transform.position = position;
        });
    }

    /// <summary>A new object with the script, its inspector values, then wire, then Awake if active.</summary>
    public static T Make<T>(string name, Action<T> wire = null, bool active = true) where T : MonoBehaviour, new() {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        T script = gameObject.AddComponent<T>();
        Inspect(script);
        if (wire != null) wire(script);
        gameObject.SetActive(active);
        return script;
    }

    /// <summary>
    /// Every Rect a cell of a 10x10 grid over the script's authored size (its native_width and
    /// native_height, else 800x480), every GUIStyle named after its field, every texture and clip a
    /// blank placeholder named after its field.
    /// </summary>
    static void Inspect(MonoBehaviour script) {
        Type type = script.GetType();
        BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
        float w = (float?)type.GetField("native_width", own)?.GetValue(script) ?? 800;
        float h = (float?)type.GetField("native_height", own)?.GetValue(script) ?? 480;
        int cell = 0;
        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            string name = field.Name;
            if (field.FieldType == typeof(Rect)) {
                field.SetValue(script, new Rect(cell % 10 * w / 10 + 2, cell / 10 * h / 10 + 2, w / 10 - 4, h / 10 - 4));
                cell++;
            }
            else if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = name });
            else if (typeof(Texture).IsAssignableFrom(field.FieldType)) field.SetValue(script, new Texture2D { name = name });
            else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = name });
            else if (field.FieldType == typeof(AudioClip[]))
                field.SetValue(script, Enumerable.Range(0, 3).Select(i => new AudioClip { name = name + i }).ToArray());
        }
    }
}
