/*
 * Drives the game from standard input. The constructor resets the engine, registers the scene
 * builders, loads the splash scene and runs one frame; Main then passes each input line to Do and
 * writes whatever it returns. Do splits a line into words and treats the first word as the
 * command, and every command that breaks out of its switch is followed by one frame. The pressed
 * map links a finger from a down command to the object named on that line, so later move and up
 * commands for that finger reach its pointer handlers. Screenshot walks the active hierarchy and
 * prints one line per object with the values shown on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XQPlugins;

/// <summary>
/// The engine host's part: starts at the splash scene, runs the frames and turns the device's input
/// (one command a line) into what the engine would hand the scripts.
/// </summary>
public class Host
{
    /// <summary>
    /// Maps a finger id to the object it went down on. Only a down command with a path as its fifth
    /// word adds an entry, and an up for the same finger removes it.
    /// </summary>
    private Dictionary<int, GameObject> pressed = new Dictionary<int, GameObject>();

    public Host()
    {
        EngineHost.Reset();
        // The builders are registered before LoadScene asks for SplashScene by name, and the
        // single Step runs a first frame before any command is read.
        Scenes.Register();
        Screen.SetResolution(960, 640, true);
        SceneManager.LoadScene("SplashScene");
        EngineHost.Step();
    }

    public static void Main(string[] args)
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // If one command throws, for example on a missing argument or an unknown path, its
                // message is printed and the loop reads the next line; that command's frame step
                // is skipped because the throw comes first.
                Console.Write(host.Do(line));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Runs one command; what it prints comes back as text. Every command but wait is followed by
    /// one frame.
    /// </summary>
    public string Do(string line)
    {
        // The words are split on spaces only, and repeated spaces give no empty words, so "click
        // A/B" still yields two words; a path containing a space would be split apart.
        string[] a = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0)
        {
            // A blank line does nothing and runs no frame.
            return "";
        }
        switch (a[0])
        {
            case "wait":
                // wait is the only command that runs no extra Step. Its number is read with the
                // invariant culture, as in "wait 1.5", and handed to EngineHost.Run.
                EngineHost.Run(Number(a[1]));
                return "";
            case "click":
                GameObject target = Find(a[1]);
                // On a Button, the command runs the button's onClick listeners directly; any other
                // object gets an OnClick message instead.
                Button button = target.GetComponent<Button>();
                if (button != null)
                {
                    button.onClick.Invoke();
                }
                else
                {
                    target.SendMessage("OnClick");
                }
                break;
            case "down":
                // The format is "down finger x y path". Without the fifth word the Input touch is
                // still set, but no object is bound to the finger, so no handlers run.
                if (a.Length > 4)
                {
                    pressed[int.Parse(a[1])] = Find(a[4]);
                }
                Touch(a);
                break;
            case "move":
            case "up":
                Touch(a);
                break;
            case "contact":
            case "leave":
                // contact and leave both pass the level's player car and the named object; the
                // flag is true for contact and false for leave.
                Physics.Contact(PlayerInit.GetInstance().PlayerCarTransform.gameObject, Find(a[1]), a[0] == "contact");
                break;
            case "back":
                XQSystem.instance.onAndroidReturn();
                break;
            case "screen":
                // screen returns the hierarchy text without running a frame.
                return Screenshot();
            default:
                // An unknown command also returns before the frame step.
                return "unknown command: " + line + "\n";
        }
        // Runs one frame so the next command sees what this one did.
        EngineHost.Step();
        return "";
    }

    static float Number(string text)
    {
        // Uses the invariant culture, so "0.5" parses the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string path)
    {
        // GameObject.Find sees active objects only; the path is slash-separated from a root, e.g.
        // "Canvas-MainScene/Window-Main/Start".
        GameObject found = GameObject.Find(path);
        if (found == null)
        {
            throw new ArgumentException("no active object at " + path);
        }
        return found;
    }

    /// <summary>
    /// A finger is an Input touch; on a UI control its pointer handlers get the event too.
    /// </summary>
    private void Touch(string[] a)
    {
        int finger = int.Parse(a[1]);
        // up carries no coordinates, so its handlers receive position (0, 0).
        Vector2 position = a[0] == "up" ? Vector2.zero : new Vector2(Number(a[2]), Number(a[3]));
        if (a[0] == "up")
        {
            Input.EndTouch(finger);
        }
        else
        {
            Input.SetTouch(finger, position);
        }
        GameObject target;
        // A finger with no bound object, or whose object has been destroyed, only changes the
        // Input touch.
        if (!pressed.TryGetValue(finger, out target) || target == null)
        {
            return;
        }
        PointerEventData data = new PointerEventData(null);
        data.pointerId = finger;
        data.position = position;
        MonoBehaviour[] behaviours = target.GetComponents<MonoBehaviour>();
        // Every MonoBehaviour on the object that implements the matching interface gets the same
        // event data: down goes to IPointerDownHandler, move to IDragHandler and up to
        // IPointerUpHandler.
        for (int i = 0; i < behaviours.Length; i++)
        {
            if (a[0] == "down" && behaviours[i] is IPointerDownHandler)
            {
                ((IPointerDownHandler)behaviours[i]).OnPointerDown(data);
            }
            else if (a[0] == "move" && behaviours[i] is IDragHandler)
            {
                ((IDragHandler)behaviours[i]).OnDrag(data);
            }
            else if (a[0] == "up" && behaviours[i] is IPointerUpHandler)
            {
                ((IPointerUpHandler)behaviours[i]).OnPointerUp(data);
            }
        }
        if (a[0] == "up")
        {
            // The finger is removed only after its up handlers have run, so they still get the
            // event.
            pressed.Remove(finger);
        }
    }

    /// <summary>
    /// The active objects by path, with what a player would read off them.
    /// </summary>
    public static string Screenshot()
    {
        StringBuilder text = new StringBuilder();
        GameObject[] roots = EngineHost.RootObjects();
        for (int i = 0; i < roots.Length; i++)
        {
            Print(roots[i].transform, roots[i].name, text);
        }
        return text.ToString();
    }

    static void Print(Transform t, string path, StringBuilder text)
    {
        // An inactive object is skipped together with its whole subtree, because the recursion
        // below is never reached.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        text.Append(path);
        Text label = t.GetComponent<Text>();
        if (label != null)
        {
            text.Append(" text=\"" + label.text + "\"");
        }
        Scrollbar bar = t.GetComponent<Scrollbar>();
        if (bar != null)
        {
            text.Append(" size=" + bar.size.ToString(CultureInfo.InvariantCulture));
        }
        EVP.VehicleController car = t.GetComponent<EVP.VehicleController>();
        if (car != null)
        {
            // Two decimals in the invariant culture, so a speed of 12.5 prints as "speed=12.50".
            text.Append(" speed=" + car.speed.ToString("0.00", CultureInfo.InvariantCulture));
        }
        text.Append('\n');
        for (int i = 0; i < t.childCount; i++)
        {
            // Children are visited in index order, each path extended by "/" and the child's name.
            Print(t.GetChild(i), path + "/" + t.GetChild(i).name, text);
        }
    }
}
