// Stand-in for TextMeshPro's TMPro namespace: text components that hold their text for the screen.
namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }

    public class TextMeshPro : TMP_Text { }
}
