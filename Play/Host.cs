// The host: does Unity's part for the game. It makes the managers, registers the scenes, pushes
// the first state and runs frames, taking the player's commands: tap, back, wait, call, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    public Host()
    {
        Engine.Reset();
    }

    public bool Quit => Engine.QuitRequested;

    /// <summary>
    /// MenuManager.Instance is looked up among live objects, and PushMenu reads the stack that
    /// MenuManager.Awake adds, so the managers must exist and that Awake must have run before the
    /// push. The state must spell a GameState member exactly or Enum.Parse throws; ShowTop then
    /// shows it under that same name, which is why Scenes registers one builder per member.
    /// </summary>
    public void Start(string state = "StartScene")
    {
        Scenes.Managers();
        Scenes.Register();
        Engine.Awaken();
        Engine.Broadcast("OnApplicationFocus", true);
        MenuManager.Instance.PushMenu(Enum.Parse<GameManager.GameState>(state));
        Engine.Frame();
    }

    public void Run(string line)
    {
        // RemoveEmptyEntries collapses repeated spaces, so a blank line yields no words and hits
        // the null case; a command missing its argument throws on words[1], and Program's loop
        // prints the error.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "tap": Tap(words[1]); break;
            case "back": Back(); break;
            // Invariant culture, so 0.5 reads as half a second whatever the machine's locale.
            case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "call": Call(words[1], words.Skip(2).ToArray()); break;
            case "show": Console.Write(Show()); break;
            default: Console.WriteLine("commands: tap NAME, back, wait SECONDS, call TYPE.METHOD [ARG...], show, quit"); break;
        }
    }

    /// <summary>Taps the active button of that name; a locked one ignores it.</summary>
    public void Tap(string name)
    {
        // Names repeat across screens and popups (every StartScene popup has a close button), so
        // only the first match FindObjectsOfType returns is tapped.
        SpriteButton button = Object.FindObjectsOfType<SpriteButton>().FirstOrDefault(b => b.name == name);
        if (button) Engine.Send(button, "OnMouseUpAsButton");
        else Console.WriteLine("no button " + name + " on the screen");
        Engine.Frame();
    }

    /// <summary>The back key for one frame, then a frame in which what it asked for happens.</summary>
    public void Back()
    {
        Engine.Frame(KeyCode.Escape);
        Engine.Frame();
    }

    public void Wait(float seconds)
    {
        // The bound is Math.Round of seconds over the frame length, so under half a frame waits no
        // frames at all; the loop also ends as soon as the game asks to quit.
        for (int frame = 0; frame < Math.Round(seconds / Engine.FrameSeconds) && !Quit; frame++) Engine.Frame();
    }

    /// <summary>Calls a public method of the live component of that type, as an event wired in the editor would.</summary>
    public void Call(string target, params string[] args)
    {
        string[] parts = target.Split('.');
        // Matches the runtime type's short name and takes the first live component; when none
        // matches, First throws and Program prints the error.
        MonoBehaviour component = Object.FindObjectsOfType<MonoBehaviour>().First(c => c.GetType().Name == parts[0]);
        // Overloads are told apart only by parameter count, not by type.
        MethodInfo method = component.GetType().GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        // GameObject arguments are looked up by name under every root, inactive ones included, and
        // become null when nothing matches; other arguments go through Convert.ChangeType, so "3"
        // becomes 3 for an int and "true" becomes true for a bool.
        object[] values = method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject)
            ? Engine.Roots.Select(r => Named(r, args[i])).FirstOrDefault(g => g)
            : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        Engine.Send(component, method.Name, values);
        Engine.Frame();
    }

    /// <summary>
    /// Depth-first, parent before children, ignoring active flags, so it can return an object
    /// inside a hidden popup.
    /// </summary>
    static GameObject Named(GameObject g, string name)
    {
        if (g.name == name) return g;
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GameObject found = Named(g.transform.GetChild(i).gameObject, name);
            if (found) return found;
        }
        return null;
    }

    /// <summary>The menu stack, every active object with what it shows, and every audio source.</summary>
    public string Show()
    {
        // Stack.ToArray lists the top first; reversing prints the path from the first menu, such
        // as StartScene > CharacterSelection.
        var text = new StringBuilder("menus: " + string.Join(" > ", MenuManager.Instance.Menus.ToArray().Reverse()) + "\n");
        foreach (GameObject root in Engine.Roots) Describe(root, "", text);
        foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>())
            text.Append("audio " + a.name + ": " + (a.clip ? a.clip.name + (a.isPlaying ? " playing" : " stopped") : "-")
                + (a.oneShots.Count > 0 ? ", one-shot " + a.oneShots.Last().name : "") + ", volume " + a.volume.ToString("0.##")
                + (a.enabled ? "" : ", disabled") + "\n");
        return text.ToString();
    }

    static void Describe(GameObject g, string indent, StringBuilder text)
    {
        // An inactive object hides its whole subtree, since children are only visited under an
        // active parent.
        if (!g.activeSelf) return;
        text.Append(indent + g.name);
        Transform t = g.transform;
        if (t.localPosition != Vector3.zero) text.Append(" position=" + t.localPosition);
        if (t.rotation.eulerAngles != Vector3.zero) text.Append(" rotation=" + t.rotation.eulerAngles);
        if (t.localScale != Vector3.one) text.Append(" scale=" + t.localScale);
        if (g.GetComponent<Text>() is Text label) text.Append(" text=\"" + label.text + "\"");
        if (g.GetComponent<Image>() is Image image && image.sprite) text.Append(" sprite=" + image.sprite.name);
        if (g.GetComponent<TweenColor>()) text.Append(" color=" + g.GetComponent<Image>().color);
        if (g.GetComponent<SpriteButton>() is SpriteButton button) text.Append(button.enabled ? " [button]" : " [locked]");
        text.Append("\n");
        for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i).gameObject, indent + "  ", text);
    }
}
