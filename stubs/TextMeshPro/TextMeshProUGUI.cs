// Stand-in for TextMesh Pro: a UI text holder.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";

        public void SetText(string sourceText) { text = sourceText; }
    }
}
