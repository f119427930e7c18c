// Stand-in of the game engine (UnityEngine), not the engine: the UI button and its event.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void RemoveListener(UnityAction call) => calls -= call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
