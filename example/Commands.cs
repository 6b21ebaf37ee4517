// The player's commands, one a line, as the host reads them from standard input.
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Until when (game-independent, in real seconds) the host holds the next command back.</summary>
    public static DateTime WaitUntil = DateTime.MinValue;

    /// <summary>Carries out one command; returns what it shows the player, or null.</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string name = words.Length > 1 ? words[1] : "";
        GameObject target = name == "" ? null : Find(name);
        switch (words[0])
        {
            case "click":
                if (target == null && words.Length > 1)
                {
                    Input.PressGuiButton(line.Trim().Substring(6));
                    return "no " + name + ": pressed as a GUI button's label";
                }
                return target == null ? "no " + name : Click(target, 0);
            case "rclick":
                return target == null ? "no " + name : Click(target, 1);
            case "hover":
                Input.pointer = target;
                return target == null ? "no " + name : null;
            case "type":
                InputField field = target?.GetComponent<InputField>();
                if (field == null) return "no field " + name;
                field.text = words.Length > 2 ? words[2] : "";
                return null;
            case "key":
                if (!Enum.TryParse(name, true, out KeyCode key)) return "no key " + name;
                Input.Tap(key);
                return null;
            case "wait":
                WaitUntil = DateTime.UtcNow.AddSeconds(double.Parse(name, System.Globalization.CultureInfo.InvariantCulture));
                return null;
            case "show":
                return target == null ? "no " + name : Show(target);
            case "quit":
                Application.Quit();
                return null;
            default:
                return "commands: click, rclick, hover, type, key, wait, show, quit";
        }
    }

    /// <summary>The active object with this name, or path; NAME#N is the Nth of that name.</summary>
    static GameObject Find(string name)
    {
        int hash = name.LastIndexOf('#');
        if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out int n)) return GameObject.Find(name);
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == name.Substring(0, hash)).ElementAtOrDefault(n - 1);
    }

    /// <summary>
    /// A Button's onClick, a Toggle's flip, or else a mouse press (and release next frame) on the object.
    /// As Unity's event system does, an exception from a handler is logged and the game goes on.
    /// </summary>
    static string Click(GameObject target, int mouseButton)
    {
        Button button = target.GetComponent<Button>();
        Toggle toggle = target.GetComponent<Toggle>();
        try
        {
            if (mouseButton == 0 && button != null)
            {
                if (!button.interactable || !button.enabled) return target.name + " is not interactable";
                button.onClick.Invoke();
            }
            else if (mouseButton == 0 && toggle != null) toggle.isOn = !toggle.isOn;
            else Input.Press(target, mouseButton);
        }
        catch (Exception e) { Debug.LogException(e); }
        return null;
    }

    /// <summary>The texts under an object that are showing, the fields' contents, the toggles and the named pictures, a line each.</summary>
    static string Show(GameObject target)
    {
        var lines = new List<string>();
        void Walk(Transform t)
        {
            if (!t.gameObject.activeInHierarchy) return;
            Text text = t.GetComponent<Text>();
            InputField field = t.GetComponent<InputField>();
            Toggle toggle = t.GetComponent<Toggle>();
            Image image = t.GetComponent<Image>();
            if (image != null && image.enabled && !string.IsNullOrEmpty(image.sprite?.name)) lines.Add(t.name + ": <" + image.sprite.name + ">");
            if (text != null && text.enabled && text.text != "") lines.Add(t.name + ": " + text.text);
            if (field != null) { lines.Add(t.name + ": [" + field.text + "]"); return; }
            Animation animation = t.GetComponent<Animation>();
            if (animation?.playing != null) lines.Add(t.name + ": animation " + animation.playing + (animation.isPlaying ? " (playing)" : ""));
            if (toggle != null) lines.Add(t.name + ": " + (toggle.isOn ? "[x]" : "[ ]"));
            foreach (Transform child in t) Walk(child);
        }
        Walk(target.transform);
        return lines.Count == 0 ? target.name + ": (nothing shown)" : string.Join("\n", lines);
    }
}
