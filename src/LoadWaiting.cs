/*
 * Adds one 120th to the loading bar each frame for 120 frames, so the bar fills in about 120
 * frames, and then loads the home scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LoadWaiting : MonoBehaviour
{
    public Image loadbar;
    // Start is called before the first frame update
    IEnumerator Start()
    {

        for (int a = 0; a < 120; a++)
        {
            loadbar.fillAmount += 1f / 120f;
            yield return new WaitForEndOfFrame();
        }
        Application.LoadLevel("HomeScene");

    }
}
