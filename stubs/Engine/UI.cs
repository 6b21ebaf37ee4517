// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events)
// and scene loading (UnityEngine.SceneManagement): state only, nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction call in listeners.ToList()) call(); }
        internal override UnityEventBase Copy() => new UnityEvent { listeners = listeners.ToList() };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        void OnEnable() => current = this;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>Navigation goes through the selectables in the order they were enabled.</summary>
    public class Selectable : MonoBehaviour
    {
        public static List<Selectable> allSelectables { get; } = new List<Selectable>();
        public bool interactable = true;
        public Image image;

        protected virtual void OnEnable() { if (!allSelectables.Contains(this)) allSelectables.Add(this); }
        protected virtual void OnDisable() => allSelectables.Remove(this);
        public bool IsActive() => isActiveAndEnabled;
        public void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
        Selectable Step(int by) { int i = allSelectables.IndexOf(this) + by; return i >= 0 && i < allSelectables.Count ? allSelectables[i] : null; }
        public Selectable FindSelectableOnLeft() => Step(-1);
        /// <summary>
        /// Left and Up both go one step back in the list, and Right and Down one step forward,
        /// while Unity's automatic navigation picks the neighbour by screen layout.
        /// </summary>
        public Selectable FindSelectableOnUp() => Step(-1);
        public Selectable FindSelectableOnRight() => Step(1);
        public Selectable FindSelectableOnDown() => Step(1);
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    /// <summary>What is typed also shows in its textComponent, as the field's label does.</summary>
    public class InputField : Selectable
    {
        string typed = "";
        public Text textComponent;
        public string text
        {
            get => typed;
            set { typed = value ?? ""; if (textComponent != null) textComponent.text = typed; }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.RequestScene(sceneName);
            // The returned operation has no progress or isDone, unlike Unity's. The scene is
            // swapped at the end of the current Engine.Step.
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }
}
