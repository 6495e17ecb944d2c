// Stand-in for Unity UI (UnityEngine.UI): the controls (Button, InputField, Scrollbar) and ScrollRect. They hold
// state and events; the host presses them by invoking their events.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        bool isInteractable = true;
        public bool interactable { get => isInteractable; set => isInteractable = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent click = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => click; set => click = value; }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        string content = "";
        OnChangeEvent changed = new OnChangeEvent();
        SubmitEvent ended = new SubmitEvent();

        // Setting a different value fires onValueChanged.
        public string text
        {
            get => content;
            set
            {
                value ??= "";
                if (value == content) return;
                content = value;
                changed.Invoke(value);
            }
        }

        public OnChangeEvent onValueChanged { get => changed; set => changed = value; }
        public SubmitEvent onEndEdit { get => ended; set => ended = value; }
    }

    public class Scrollbar : Selectable { }

    public class ScrollRect : MonoBehaviour
    {
        Scrollbar vertical;
        public Scrollbar verticalScrollbar { get => vertical; set => vertical = value; }
    }
}
