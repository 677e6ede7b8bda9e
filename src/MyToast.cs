/*
 * Shows a message in the toast text and hides it two seconds later; Invoke finds HideToast by
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyToast : MonoBehaviour
{
    public static MyToast mee;
    public Text toast;

    void Awake() => mee = this;

    public void MyShowToastMethod(string msg)
    {
        toast.text = msg;
        toast.gameObject.SetActive(true);
        Invoke("HideToast", 2f);
    }

    void HideToast() => toast.gameObject.SetActive(false);
}
