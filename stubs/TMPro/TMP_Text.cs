// Stand-in for TextMesh Pro (TMPro): a text graphic that keeps its text; the player's screen
// prints it.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text = "";
    }
}
