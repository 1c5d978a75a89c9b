// Stand-in for TextMeshPro (TMPro): a text component whose text the scripts set and the host reads.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
