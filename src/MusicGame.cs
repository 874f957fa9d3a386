using UnityEngine;

/// <summary>
/// Music on __MusicGame, kept across scene loads. PlayMusic(n) loops musicClips[n].
/// </summary>
public class MusicGame : MonoBehaviour {

    public AudioClip[] musicClips;

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMusic(int track) {
        audio.clip = musicClips[track];
        audio.loop = true;
        audio.Play();
    }
}
