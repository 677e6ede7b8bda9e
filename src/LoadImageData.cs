/*
 * Downloads bytes from a URL in a coroutine and loads them into the texture passed in; mee holds
 * the last instance woken.
 */
using System.Collections;
using UnityEngine;

public class LoadImageData : MonoBehaviour
{
    public static LoadImageData mee;

    void Awake() => mee = this;

    public void LoadImageNow(string url, Texture2D texture) => StartCoroutine(Download(url, texture));

    IEnumerator Download(string url, Texture2D texture)
    {
        WWW www = new WWW(url);
        yield return www;
        texture.LoadImage(www.bytes);
    }
}
