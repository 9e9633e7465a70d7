// Stand-in for TextMesh Pro's UI text: it keeps the text and color the scripts set.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }
}
