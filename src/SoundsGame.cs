using UnityEngine;

/// <summary>
/// Sound effects on __SoundsGame, kept across scene loads.
/// </summary>
public class SoundsGame : MonoBehaviour {

    public AudioClip buttonClick;

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public void PlayButtonClickSound() {
        audio.PlayOneShot(buttonClick);
    }
}
