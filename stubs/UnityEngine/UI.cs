// Stands in for Unity's engine: the UI components that CarSelection writes. Nothing is drawn; the
// host reads the values back.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public float fillAmount { get; set; }
    }
}
