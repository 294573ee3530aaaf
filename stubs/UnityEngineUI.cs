// Stand-in for Unity's UI (UnityEngine.UI): the text and the toggle the scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    /// <summary>
    /// Setting isOn fires no onValueChanged here, unlike Unity.
    /// </summary>
    public class Toggle : Behaviour { public bool isOn; }
}
