// Stand-in for TextMeshPro's 3D text component: the text it holds; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        [SerializeField]
        private string _text = string.Empty;

        public string text
        {
            get => _text;
            set => _text = value;
        }
    }
}
