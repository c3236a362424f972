// Stand-in for Unity's uGUI and event system (UnityEngine.UI, UnityEngine.EventSystems), and namespaces the scripts import.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.Analytics
{
}

namespace UnityEngine.Networking
{
}
