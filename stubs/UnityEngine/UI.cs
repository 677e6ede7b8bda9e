// Stand-in for Unity's UI and SceneManagement namespaces.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public float fillAmount; public Color color = Color.white; }
    /// <summary>
    /// onClick is a plain delegate here, whereas Unity's is a UnityEvent.
    /// </summary>
    public class Button : Component { public bool interactable = true; public System.Action onClick; }
    public class InputField : Component { public string text = ""; }
}
