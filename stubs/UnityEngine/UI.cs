// Stand-in for Unity (UnityEngine.UI, UnityEngine.EventSystems and the namespaces that the
// scripts only name): the UI components the eLabs scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class InputField : Component
    {
        public enum ContentType { Standard, Password }
        public string text = "";
        public ContentType contentType;
        public int selectionAnchorPosition, selectionFocusPosition;

        /// <summary>
        /// ForceLabelUpdate here prints the field's name and text, masked with asterisks for
        /// passwords; Unity only refreshes the label.
        /// </summary>
        public void ForceLabelUpdate() => Debug.Log(gameObject.name + ": " + (contentType == ContentType.Password ? new string('*', text.Length) : text));
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Component
    {
        public ColorBlock colors;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Scrollbar : Component
    {
        float _value;
        public float value { get => _value; set => _value = System.Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
        public Vector2 position;
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
    }
}
