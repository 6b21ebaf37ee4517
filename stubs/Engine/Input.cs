// Stand-in for the Unity engine: input that the host sets (keys, mouse buttons, the object under
// the pointer, GUI button labels), and the OnMouse messages sent to that object.
namespace UnityEngine
{
    public enum KeyCode { None, Tab, Return, Escape, Space, B, Q, R, T, KeypadEnter, Home, Menu, LeftShift, RightShift }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3], releaseNext = new bool[3];
        static GameObject entered, pressed;
        internal static string pressedLabel;

        /// <summary>The object under the pointer, set by the host.</summary>
        public static GameObject pointer;
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyUp(string name) => GetKeyUp(name == "enter" ? KeyCode.KeypadEnter : Enum.Parse<KeyCode>(name, true));
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown[button];

        /// <summary>A key goes down this frame and up the next.</summary>
        public static void Tap(KeyCode key) => down.Add(key);

        /// <summary>Puts the pointer on an object and presses a mouse button this frame; it is released the next.</summary>
        public static void Press(GameObject target, int button)
        {
            pointer = target;
            mouseDown[button] = true;
        }

        /// <summary>GUI.Button with this label returns true in the coming frame.</summary>
        public static void PressGuiButton(string label) => pressedLabel = label;

        internal static GameObject Hovered()
        {
            Collider c = pointer != null && pointer.activeInHierarchy ? pointer.GetComponent<Collider>() : null;
            return c != null && c.enabled ? pointer : null;
        }

        internal static void SendMouseMessages()
        {
            GameObject hovered = Hovered();
            if (hovered != entered)
            {
                if (entered != null) Engine.SendMessage(entered, "OnMouseExit");
                if (hovered != null) Engine.SendMessage(hovered, "OnMouseEnter");
                entered = hovered;
            }
            if (hovered != null) Engine.SendMessage(hovered, "OnMouseOver");
            if (mouseDown[0] && hovered != null) Engine.SendMessage(pressed = hovered, "OnMouseDown");
            if (mouseUp[0] && pressed != null)
            {
                Engine.SendMessage(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        internal static void EndFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            for (int i = 0; i < 3; i++)
            {
                mouseUp[i] = releaseNext[i];
                releaseNext[i] = mouseDown[i];
                mouseDown[i] = false;
            }
            pressedLabel = null;
        }

        internal static void Clear()
        {
            EndFrame();
            EndFrame();
            EndFrame();
            pointer = entered = pressed = null;
        }
    }
}
