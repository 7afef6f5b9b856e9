// The start: registers the game's scenes on the engine stand-in, opens LevelSelection (through the
// main menu) and plays from typed commands, one a line, doing what a player or the engine would.
// README lists them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Opens MainMenu, then LevelSelection, then runs each line from standard input through Execute
    /// until input ends.
    /// </summary>
    public static void Main()
    {
        // Scene builders are registered before the first scene command loads a scene by name.
        Scenes.Register();
        // The main menu's first frame records a first launch, as it does when the game opens.
        Execute("scene " + GameScenes.MainMenu);
        Execute("scene " + GameScenes.LevelSelection);
        // Stops at end of input or at a line that reads quit after trimming; that line is neither
        // echoed nor run.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // With piped input each command is echoed after "> ", so the output shows which line
            // produced what follows.
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Execute(line);
        }
    }

    /// <summary>Runs one typed command; what goes wrong is printed, as the engine logs it.</summary>
    public static void Execute(string line)
    {
        // Only spaces separate words and empty entries are dropped, so runs of spaces are
        // harmless; a blank line gives no words and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            // The second word names the target: GameObject.Find first, else the first object of
            // that name in EngineHost.Objects; one-word commands get null.
            GameObject target = words.Length > 1 ? GameObject.Find(words[1]) ?? EngineHost.Objects.FirstOrDefault(o => o.name == words[1]) : null;
            switch (words[0])
            {
                case "click": Click(target, words[1]); break;
                // call expects an object, a method name and then the arguments; a line with fewer
                // than three words throws, and the error is printed.
                case "call": Call(target, words[2], words.Skip(3).ToArray()); break;
                // down and up pass a new PointerEventData to every pointer handler on the object,
                // as a press or release would.
                case "down": foreach (var handler in Active(target).GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData()); break;
                case "up": foreach (var handler in Active(target).GetComponents<IPointerUpHandler>()) handler.OnPointerUp(new PointerEventData()); break;
                // Key names match KeyCode members ignoring case, so "key escape" gives
                // KeyCode.Escape; one frame then runs.
                case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(words[1], true)); EngineHost.Frame(); break;
                case "move":
                    // The world position comes from three numbers and the yaw from an optional
                    // fifth word: "move Car 0 0 40 90" puts the car at z 40 turned 90 degrees
                    // about y, and without the angle the rotation goes back to 0.
                    Active(target).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    target.transform.rotation = Quaternion.Euler(0, words.Length > 5 ? Number(words[5]) : 0, 0);
                    break;
                case "wait": EngineHost.Run(Number(words[1])); break;
                case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1], true); break;
                // One frame runs right after the load, as Main relies on for the main menu's first
                // frame.
                case "scene": SceneManager.LoadScene(words[1]); EngineHost.Frame(); break;
                case "show": if (words.Length > 1) Show(target); else ShowGame(); break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps exceptions thrown by invoked methods, so the inner message is
            // printed when there is one; an error never ends the command loop.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// Invariant culture parses "0.5" the same under any locale; a malformed number throws and
    /// Execute prints the error.
    /// </summary>
    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// A null target fails the bool test too; objects that exist but are inactive in the hierarchy
    /// are refused, since a player could not reach them.
    /// </summary>
    private static GameObject Active(GameObject target) =>
        target && target.activeInHierarchy ? target : throw new ArgumentException("no active object of that name");

    private static void Click(GameObject target, string name)
    {
        Button button = Active(target).GetComponent<Button>() ?? throw new ArgumentException(name + " is not a button");
        // A non-interactable button is reported as locked and its listeners are not invoked.
        if (!button.interactable)
        {
            Console.WriteLine(name + " is locked");
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>Calls a public method of a component, as an event wired in the inspector does.</summary>
    private static void Call(GameObject target, string method, string[] args)
    {
        foreach (MonoBehaviour component in Active(target).GetComponents<MonoBehaviour>())
        {
            // Takes the first public method with that name whose required parameters are no more
            // than the words given and whose total parameters are at least that many: M(int a, int
            // b = 2) accepts one or two words. Overloads are not ranked further.
            MethodInfo m = component.GetType().GetMethods().FirstOrDefault(x => x.Name == method
                && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && args.Length <= x.GetParameters().Length);
            if (m != null)
            {
                ParameterInfo[] parameters = m.GetParameters();
                // Missing trailing arguments take their declared defaults, enum parameters parse
                // by name ignoring case, and other types go through Convert.ChangeType with
                // invariant culture, so "2" becomes the int 2.
                m.Invoke(component, parameters.Select((p, i) => i >= args.Length ? p.DefaultValue
                    : p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i], true)
                    : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                // Only the first component with a matching method is called, in GetComponents
                // order.
                return;
            }
        }
        throw new ArgumentException("no method " + method + " on " + target.name);
    }

    /// <summary>The scene, GameManager's state, the progress and the dialogs that show.</summary>
    private static void ShowGame()
    {
        // Makes the GameManager on first use if no scene has touched it yet.
        GameManager game = Singleton<GameManager>.Instance;
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time " + Time.time.ToString("0.00") + " s, timeScale " + Time.timeScale + ", audio " + (AudioListener.pause ? "paused" : "on"));
        // Every public field is listed through reflection, so a newly added public field shows up
        // here with no further change.
        Console.WriteLine("game: " + string.Join(", ", typeof(GameManager).GetFields().Select(f => f.Name + " " + Describe(f.GetValue(game)))));
        Console.WriteLine("progress: stars " + GameSaveData.Instance.Stars + ", unlockLevel " + GameSaveData.Instance.unlockLevel);
        // Only the GamePlay builder makes a Dialogs object, so in other scenes this line is
        // skipped.
        GameObject dialogs = GameObject.Find("Dialogs");
        if (dialogs)
        {
            // A dialog counts as shown by its own active flag, whatever its parents are.
            var shown = Enumerable.Range(0, dialogs.transform.childCount).Select(dialogs.transform.GetChild).Where(t => t.gameObject.activeSelf);
            Console.WriteLine("dialogs: " + string.Join(", ", shown.Select(t => t.name).DefaultIfEmpty("none")));
        }
    }

    /// <summary>An object as a player would see it: whether it shows, where, its texts, fills and buttons.</summary>
    private static void Show(GameObject target)
    {
        if (!target)
        {
            throw new ArgumentException("no object of that name");
        }
        var parts = new List<string> { target.name + (target.activeInHierarchy ? " shown" : " hidden"), "at " + target.transform.position };
        if (target.transform is RectTransform rect)
        {
            parts.Add("ui at " + rect.anchoredPosition);
        }
        parts.AddRange(target.GetComponents<Text>().Select(t => "text \"" + t.text + "\""));
        // Each Image reports fill and alpha to two decimals, plus its sprite's name when it has a
        // sprite.
        parts.AddRange(target.GetComponents<Image>().Select(i => "fill " + i.fillAmount.ToString("0.00") + ", alpha " + i.color.a.ToString("0.00") + (i.sprite ? ", sprite " + i.sprite.name : "")));
        parts.AddRange(target.GetComponents<Button>().Select(b => b.interactable ? "tappable" : "locked"));
        parts.AddRange(target.GetComponents<Camera>().Select(c => c.enabled ? "camera on" : "camera off"));
        if (target.transform.childCount > 0)
        {
            parts.Add("children " + string.Join(" ", Enumerable.Range(0, target.transform.childCount).Select(target.transform.GetChild)
                .Select(t => t.name + (t.gameObject.activeSelf ? "" : "(hidden)"))));
        }
        Console.WriteLine(string.Join(", ", parts));
    }

    /// <summary>
    /// Unity objects print their name, or none when the object is missing or destroyed; other
    /// values use ToString, and null prints none.
    /// </summary>
    private static string Describe(object value) => value is UnityEngine.Object o ? (o ? o.name : "none") : value?.ToString() ?? "none";
}
