/*
 * Plays the AudioSource on the same object through a static instance.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController Music;

    void Awake() => Music = this;

    public void BG_menu() => gameObject.GetComponent<AudioSource>().Play();
}
