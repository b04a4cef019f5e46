// The host: what the engine and the window's scene do, driven by commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scene from the save named on the command line, then runs one command per input line
/// against the same singletons and windows the screens use. The show command prints what is
/// visible.
/// </summary>
public class Program
{
    /// <summary>
    /// args[0] must hold the save path. The loop ends when standard input closes, so a piped script
    /// runs to its end and then exits.
    /// </summary>
    public static void Main(string[] args)
    {
        start(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            execute(line);
        }
    }

    // Builds the scene, a UI root with UiManager and every window as an inactive child, and logs in.
    public static void start(string savePath)
    {
        GameObject root = new GameObject("UIRoot");
        // The UiManager.Instance uses below depend on UiManager's Awake having set Instance when
        // this component was added.
        root.AddComponent<UiManager>();
        // Every WindowBase subclass in the assembly gets its own inactive child named after the
        // type. This lets openDialogWindow find it with GetComponentInChildren(true), and the
        // window command open any of them by class name.
        foreach (Type type in typeof(WindowBase).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(WindowBase))))
        {
            GameObject window = child(root.transform, type.Name);
            window.SetActive(false);
            fill(window.AddComponent(type));
        }
        // The true argument is needed because the window is still inactive. These five buttons are
        // not public fields, so fill cannot make them, and their object names are what the click
        // command matches.
        InlayCardBookWindow book = root.transform.GetComponentInChildren<InlayCardBookWindow>(true);
        foreach (string name in new[] { "close", "linghai", "buttonSoul", "buttonTalentView", "upOneLevel" })
        {
            fill(child(book.transform, name).AddComponent<ButtonBase>());
        }
        // fill left these objects active; hiding them keeps them out of show and click until
        // something turns them on.
        book.tipsLabel.gameObject.SetActive(false);
        book.tipsLabel.gameObject.AddComponent<TweenPosition>();
        book.skillUpEffect2.SetActive(false);
        // The background window is activated without joining the windows list, so openWindow never
        // hides it and show prints it first.
        UiManager.Instance.backGroundWindow = root.transform.GetComponentInChildren<BackGroundWindow>(true);
        UiManager.Instance.backGroundWindow.gameObject.SetActive(true);
        // Storage is rebuilt from the records that login returns for this save, and every later
        // command reads cards, equipment and props from there.
        StorageManagerment.Instance.init(GameServer.login(savePath));
    }

    /// <summary>
    /// Each created object is parented at once, so it belongs to, and is hidden with, the window or
    /// panel above it.
    /// </summary>
    static GameObject child(Transform parent, string name)
    {
        GameObject item = new GameObject(name);
        item.transform.parent = parent;
        return item;
    }

    // Each public component, GameObject or Transform field gets a child named after it; an array gets five.
    static void fill(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // For an array field the element type decides; for example, a UILabel[] field is
            // handled as UILabel children.
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // This skips fields that already have a value, fields that are neither GameObject nor
            // Component, and window-typed fields, so no extra window object is built inside
            // another window.
            if (field.GetValue(component) != null || !(type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))) || type.IsSubclassOf(typeof(WindowBase)))
            {
                continue;
            }
            // A single field uses a one-element array so both cases share one loop. Array elements
            // are named by field plus index, for example icons0 to icons4.
            Array items = Array.CreateInstance(type, field.FieldType.IsArray ? 5 : 1);
            for (int i = 0; i < items.Length; i++)
            {
                GameObject item = child(component.transform, field.Name + (field.FieldType.IsArray ? i.ToString() : ""));
                // GameObject and Transform fields take the child itself; any other Component type
                // is added to the child and filled in turn, so nested panels get their own fields.
                object value = type == typeof(GameObject) ? item : type == typeof(Transform) ? item.transform : item.AddComponent(type);
                if (value is Component part)
                {
                    fill(part);
                }
                items.SetValue(value, i);
            }
            // A non-array field receives element 0, not the array.
            field.SetValue(component, field.FieldType.IsArray ? items : items.GetValue(0));
        }
    }

    public static void execute(string line)
    {
        // Runs of spaces count as one separator and a blank line does nothing. Any exception from
        // a command, such as a missing word or a bad number, is printed after the command name and
        // the loop goes on.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        UiManager ui = UiManager.Instance;
        try
        {
            switch (words[0])
            {
                case "open":
                    // What the card list does: no main card is being inlaid into.
                    InlayCardManagerment.Instance.setMainCard(null);
                    // Words after the third are equipment uids; with three words or fewer
                    // chatEquips stays null. For example, "open c1 2 e1 e2" shows card c1 with
                    // type 2 and equipment e1 and e2.
                    List<Equip> chatEquips = words.Length > 3 ? words.Skip(3).Select(uid => StorageManagerment.Instance.getEquip(uid) ?? throw new Exception("unknown equipment " + uid)).ToList() : null;
                    open(words[1], words.Length > 2 ? int.Parse(words[2]) : 0, chatEquips);
                    break;
                case "inlay":
                    // What the inlay screen does: the main card, the slot and the chosen card, then open.
                    InlayCardManagerment.Instance.setMainCard(card(words[1]));
                    IntensifyCardManager.Instance.inlayIndex = int.Parse(words[2]);
                    IntensifyCardManager.Instance.inlayCard = card(words[3]);
                    // For example, "inlay m1 2 c3" sets main card m1 and slot 2, then opens the
                    // card window on c3, the card being inlaid.
                    open(words[3], 0, null);
                    break;
                case "window":
                    // The window is looked up by class name in WindowBase's assembly.
                    // openWindow<T> is then called by reflection with a null callback, so the
                    // window opens without any init.
                    Type type = typeof(WindowBase).Assembly.GetType(words[1]);
                    if (type == null || !type.IsSubclassOf(typeof(WindowBase)))
                    {
                        throw new Exception("unknown window " + words[1]);
                    }
                    typeof(UiManager).GetMethod("openWindow").MakeGenericMethod(type).Invoke(ui, new object[] { null });
                    break;
                case "back":
                    // This finishes the top of the stack. With no window open, the index is -1 and
                    // the error is printed as the command's message.
                    ui.windows[ui.windows.Count - 1].finishWindow();
                    break;
                case "click":
                    // The search runs from the top of the stack down, through active objects only,
                    // and takes the first ButtonBase with that object name, so a name shared by
                    // two windows hits the upper one. The background window is not searched.
                    ButtonBase button = Enumerable.Reverse(ui.windows).SelectMany(window => active(window.transform)).Select(item => item.GetComponent<ButtonBase>()).FirstOrDefault(item => item != null && item.gameObject.name == words[1]);
                    (button ?? throw new Exception("no active button " + words[1])).OnClick();
                    break;
                case "pill":
                    book().UseExpPill(int.Parse(words[1]));
                    break;
                case "hold":
                    // For example, "hold 3 5" calls LongUseOnePill(3) five times, then
                    // LongUsePills() once; the count is parsed again on every pass.
                    for (int i = 0; i < int.Parse(words[2]); i++)
                    {
                        book().LongUseOnePill(int.Parse(words[1]));
                    }
                    book().LongUsePills();
                    break;
                case "all":
                    book().LongUsePills(int.Parse(words[1]));
                    break;
                case "wait":
                    MonoBehaviour.Tick(0.5f);
                    break;
                case "show":
                    show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(words[0] + ": " + e.Message);
        }
    }

    static Card card(string uid)
    {
        // An unknown uid becomes an exception, so execute prints it instead of passing null on.
        return StorageManagerment.Instance.getRole(uid) ?? throw new Exception("unknown card " + uid);
    }

    static void open(string uid, int showType, List<Equip> chatEquips)
    {
        Card shown = card(uid);
        // openWindow hides every stacked window, then this callback runs init once the book window
        // is active and on top.
        UiManager.Instance.openWindow<InlayCardBookWindow>((win) =>
        {
            win.init(shown, showType, chatEquips);
        });
    }

    static InlayCardBookWindow book()
    {
        // getWindow returns the first InlayCardBookWindow in the list, even one hidden under a
        // later window, since openWindow hides windows but does not remove them.
        return UiManager.Instance.getWindow<InlayCardBookWindow>() ?? throw new Exception("the card window is not open");
    }

    // The object and its active descendants, depth first.
    static IEnumerable<Transform> active(Transform item)
    {
        // A hidden object hides its whole subtree: none of its descendants are yielded, even those
        // active themselves.
        if (!item.gameObject.activeSelf)
        {
            yield break;
        }
        yield return item;
        for (int i = 0; i < item.childCount; i++)
        {
            foreach (Transform descendant in active(item.GetChild(i)))
            {
                yield return descendant;
            }
        }
    }

    // Each open window with the texts, sprites, textures, effects and buttons of its active objects.
    static void show()
    {
        // The background window comes first, then the stack from bottom to top; windows hidden by
        // a later openWindow are skipped.
        foreach (WindowBase window in new WindowBase[] { UiManager.Instance.backGroundWindow }.Concat(UiManager.Instance.windows))
        {
            if (!window.gameObject.activeSelf)
            {
                continue;
            }
            Console.WriteLine("[" + window.gameObject.name + "]");
            // Skip(1) leaves out the window object itself.
            foreach (Transform item in active(window.transform).Skip(1))
            {
                UILabel label = item.GetComponent<UILabel>();
                UISprite sprite = item.GetComponent<UISprite>();
                UITexture texture = item.GetComponent<UITexture>();
                // Each object gets only one description, checked in this order: a name containing
                // Effect, label text, sprite name, texture name, then a bare button. Objects
                // matching none are not printed.
                string shown = item.gameObject.name.Contains("Effect") ? "effect"
                    : label != null && !string.IsNullOrEmpty(label.text) ? label.text
                    : sprite != null && !string.IsNullOrEmpty(sprite.spriteName) ? "sprite " + sprite.spriteName
                    : texture != null && texture.mainTexture != null ? "texture " + texture.mainTexture.name
                    : item.GetComponent<ButtonBase>() != null ? "button" : null;
                string path = item.gameObject.name;
                // The path is relative to the window; for example, a label under panel prints as
                // panel/label.
                for (Transform parent = item.parent; parent != window.transform; parent = parent.parent)
                {
                    path = parent.gameObject.name + "/" + path;
                }
                if (shown != null)
                {
                    Console.WriteLine("  " + path + ": " + shown);
                }
            }
        }
    }
}
