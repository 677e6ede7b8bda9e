/*
 * Opens a mail link whose body is the URL-escaped text given.
 */
using UnityEngine;

public class MailHandler : MonoBehaviour
{
    public static MailHandler mee;

    void Awake() => mee = this;

    public void SendMail(string body) => Application.OpenURL("mailto:support@example.com?subject=Feedback&body=" + WWW.EscapeURL(body));
}
