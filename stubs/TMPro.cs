// Stand-in for TextMesh Pro (TMPro): a text label that only keeps its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }

        public void SetText(string sourceText) { text = sourceText; }
    }
}
