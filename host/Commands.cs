/*
 * Drives the running game from text. Run splits a line into words, handles the commands that need
 * no object, and for the rest resolves a path with Find. It then calls the event-system handlers
 * that Handlers picks directly and runs one frame through PlayerLoop. Every pointer position
 * passes through Event, which keeps the last one in _pointer so that a later "up" releases there.
 * Show writes a text snapshot of the UI under the canvas and of the scene state, with numbers
 * printed in the invariant culture and negative zero printed as zero so that runs can be compared
 * line by line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Cinema;
using Prototype;
using Prototype.Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Typed commands: the input that a player's touches, keys and eyes would give the running
    /// game, one command a line.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Used for parsing and printing alike, so "0.5" reads the same whatever the machine's
        /// locale.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// The commands that name an object.
        /// </summary>
        private static readonly string[] PathCommands = { "click", "down", "drag", "up", "dragto", "slide" };

        /// <summary>
        /// Where the last pointer event was, for the pointer's release.
        /// </summary>
        private static Vector2 _pointer;

        /// <summary>
        /// Runs one command line, writing what it prints to output. Returns false on quit.
        /// </summary>
        public static bool Run(string line, TextWriter output)
        {
            // Null separators split on any whitespace, and dropping empty entries makes "  click
            // A " give just two words.
            string[] words = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);

            // Blank lines and lines starting with "#" are skipped and still count as success, so
            // scripts can hold comments.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return true;
            }

            switch (words[0])
            {
                case "quit":
                    return false;
                case "frames":
                    // "frames" alone runs one frame and "frames 5" runs five; a word that is not a
                    // number throws FormatException out of Run.
                    Frames(words.Length > 1 ? int.Parse(words[1], Invariant) : 1);
                    return true;
                case "show":
                    Show(output);
                    return true;
                case "key":
                    // An absent or unknown key name prints an error and runs no frame.
                    if (words.Length < 2 || !Enum.TryParse(words[1], out KeyCode key))
                    {
                        output.WriteLine("error: no key " + (words.Length < 2 ? string.Empty : words[1]));
                        return true;
                    }

                    // The key is pressed first and then one frame runs, so that the game's update
                    // sees the key within that frame.
                    Input.PressKey(key);
                    PlayerLoop.RunFrame();
                    return true;
                case "pan":
                    // The two numbers are a pixel offset from the screen centre; Pan runs its own
                    // frame.
                    Pan(Float(words[1]), Float(words[2]));
                    return true;
            }

            // Every command left at this point must name an object.
            if (!PathCommands.Contains(words[0]))
            {
                output.WriteLine("error: unknown command " + words[0]);
                return true;
            }

            // A missing path and an unmatched path print different messages; in both cases nothing
            // is sent and no frame runs.
            GameObject target = words.Length > 1 ? Find(words[1]) : null;
            if (target == null)
            {
                output.WriteLine(words.Length > 1 ? "error: no object " + words[1] : "error: " + words[0] + " needs a path");
                return true;
            }

            switch (words[0])
            {
                case "click":
                    Click(target);
                    break;
                case "down":
                    // "down A X Y" sends at (X, Y), and Event records that position for a later
                    // "up".
                    Pointer<IPointerDownHandler>(target, Float(words[2]), Float(words[3]), (h, e) => h.OnPointerDown(e));
                    break;
                case "drag":
                    Pointer<IDragHandler>(target, Float(words[2]), Float(words[3]), (h, e) => h.OnDrag(e));
                    break;
                case "up":
                    // "up" takes no coordinates and releases at the last recorded position: after
                    // "down A 10 20" it releases at (10, 20), and before any event it releases at
                    // (0, 0), the field's default.
                    Pointer<IPointerUpHandler>(target, _pointer.x, _pointer.y, (h, e) => h.OnPointerUp(e));
                    break;
                case "dragto":
                    // dragto needs a second path, resolved in the same way as the first.
                    GameObject drop = words.Length > 2 ? Find(words[2]) : null;
                    if (drop == null)
                    {
                        output.WriteLine(words.Length > 2 ? "error: no object " + words[2] : "error: dragto needs a target");
                        return true;
                    }

                    DragTo(target, drop);
                    break;
                case "slide":
                    Slider slider = target.GetComponent<Slider>();
                    if (slider == null)
                    {
                        output.WriteLine("error: no slider on " + words[1]);
                        return true;
                    }

                    // Setting the value clamps it to the slider's range and raises onValueChanged
                    // when the value changes, as a player's drag would.
                    slider.value = Float(words[2]);
                    break;
            }

            // Every object command that gets this far runs one frame afterwards; the error paths
            // return before this point.
            PlayerLoop.RunFrame();
            return true;
        }

        private static float Float(string word)
        {
            return float.Parse(word, Invariant);
        }

        private static void Frames(int count)
        {
            // A count of zero or below runs no frame.
            for (int i = 0; i < count; i++)
            {
                PlayerLoop.RunFrame();
            }
        }

        /// <summary>
        /// Active objects of the scene, parents before their children.
        /// </summary>
        private static IEnumerable<Transform> Active()
        {
            // Scene roots are walked in their scene order, and each root is walked depth first, so
            // the order of matches in Find is stable between runs.
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                foreach (Transform t in Active(root.transform))
                {
                    yield return t;
                }
            }
        }

        private static IEnumerable<Transform> Active(Transform transform)
        {
            // An object inactive in the hierarchy hides its whole subtree, so the walk skips its
            // children as well.
            if (!transform.gameObject.activeInHierarchy)
            {
                yield break;
            }

            yield return transform;

            for (int i = 0; i < transform.childCount; i++)
            {
                foreach (Transform t in Active(transform.GetChild(i)))
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Finds the active object whose path ends with the given names; NAME#K takes the K-th
        /// match. A name also matches the clone of an object of that name.
        /// </summary>
        public static GameObject Find(string path)
        {
            // With no "#" the first match is taken.
            int index = 1;
            // "Panel/Button#2" gives index 2 and path "Panel/Button".
            int mark = path.LastIndexOf('#');
            if (mark >= 0)
            {
                index = int.Parse(path.Substring(mark + 1), Invariant);
                path = path.Substring(0, mark);
            }

            string[] names = path.Split('/');

            foreach (Transform t in Active())
            {
                // The index counts down only on a match, so "#2" returns the second match; an
                // index of 0 or below never reaches zero, and Find then returns null.
                if (Matches(t, names) && --index == 0)
                {
                    return t.gameObject;
                }
            }

            return null;
        }

        private static bool Matches(Transform transform, string[] names)
        {
            Transform t = transform;
            // Names are checked from the last one upward: {"Canvas", "Button"} matches a "Button"
            // whose parent is "Canvas" or "Canvas(Clone)", at any depth, because the path need not
            // begin at a root.
            for (int i = names.Length - 1; i >= 0; i--)
            {
                // A null t means the path has more names than the object has ancestors.
                if (t == null || (t.name != names[i] && t.name != names[i] + "(Clone)"))
                {
                    return false;
                }

                t = t.parent;
            }

            return true;
        }

        /// <summary>
        /// The object that takes an event: the first one, from the target up through its
        /// parents, that has a handler of it (as Unity's event system looks for one).
        /// </summary>
        private static List<T> Handlers<T>(GameObject target) where T : class
        {
            // Climbs from the target toward the root and stops at the first object that has any
            // handler of the type.
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                // Every handler of that one object is taken, not just the first.
                List<T> handlers = t.GetComponents<Component>().OfType<T>().ToList();
                if (handlers.Count > 0)
                {
                    return handlers;
                }
            }

            // With no handler on the chain the list is empty and nothing is sent.
            return new List<T>();
        }

        private static PointerEventData Event(float x, float y)
        {
            _pointer = new Vector2(x, y);
            return new PointerEventData { position = _pointer };
        }

        private static void Pointer<T>(GameObject target, float x, float y, Action<T, PointerEventData> send) where T : class
        {
            PointerEventData data = Event(x, y);
            foreach (T handler in Handlers<T>(target))
            {
                send(handler, data);
            }
        }

        /// <summary>
        /// A button takes the click when interactable; other click handlers take it too.
        /// </summary>
        private static void Click(GameObject target)
        {
            // A click has no position of its own, so the screen centre is used, and it also
            // becomes the position that "up" uses.
            PointerEventData data = Event(Screen.width / 2f, Screen.height / 2f);
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                Button button = t.GetComponent<Button>();
                // Button is left out here because it is itself a click handler; it is called on
                // its own below with its interactable check, so a click never reaches it twice.
                List<IPointerClickHandler> handlers = t.GetComponents<Component>()
                    .Where(c => !(c is Button))
                    .OfType<IPointerClickHandler>()
                    .ToList();

                // An object with neither a button nor a click handler is passed over, and the
                // climb goes on to its parent.
                if (button == null && handlers.Count == 0)
                {
                    continue;
                }

                // A button that is not interactable still ends the climb: the object's other
                // handlers run, and nothing above it is reached.
                if (button != null && button.interactable)
                {
                    button.onClick.Invoke();
                }

                foreach (IPointerClickHandler handler in handlers)
                {
                    handler.OnPointerClick(data);
                }

                return;
            }
        }

        /// <summary>
        /// Drags one object onto another: begin and drag on the first, drop on the second, end
        /// on the first.
        /// </summary>
        private static void DragTo(GameObject source, GameObject target)
        {
            // The x and y of the two objects' world positions serve as the pointer positions.
            Vector3 from = source.transform.position;
            Vector3 to = target.transform.position;
            PointerEventData data = Event(from.x, from.y);

            foreach (IBeginDragHandler handler in Handlers<IBeginDragHandler>(source))
            {
                handler.OnBeginDrag(data);
            }

            // The same event object is moved to the target before the drag, so drop and end also
            // see the target position.
            data.position = new Vector2(to.x, to.y);
            foreach (IDragHandler handler in Handlers<IDragHandler>(source))
            {
                handler.OnDrag(data);
            }

            // Drop handlers are looked up from the target object upward, while begin, drag and end
            // are looked up from the source.
            foreach (IDropHandler handler in Handlers<IDropHandler>(target))
            {
                handler.OnDrop(data);
            }

            foreach (IEndDragHandler handler in Handlers<IEndDragHandler>(source))
            {
                handler.OnEndDrag(data);
            }
        }

        /// <summary>
        /// Drags the view as the scene's event trigger calls the camera: begin at the centre of
        /// the screen, then a drag by (x, y).
        /// </summary>
        private static void Pan(float x, float y)
        {
            CameraFollow follow = Object.FindObjectOfType<CameraFollow>();
            Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            // The mouse position is set before each call, so BeginDrag reads the centre and OnDrag
            // reads the centre moved by (x, y).
            Input.mousePosition = centre;
            follow.BeginDrag();
            Input.mousePosition = centre + new Vector3(x, y, 0f);
            follow.OnDrag();
            PlayerLoop.RunFrame();
        }

        /// <summary>
        /// Prints the active UI under the canvas, then the man, the camera root, the highlight
        /// marker, the things that can be hit, and what is in sight.
        /// </summary>
        public static void Show(TextWriter output)
        {
            // Only the one canvas that FindObjectOfType returns is printed.
            Canvas canvas = Object.FindObjectOfType<Canvas>();
            foreach (Transform t in Active(canvas.transform))
            {
                output.WriteLine(Path(t) + Describe(t.gameObject));
            }

            DiContainer container = Object.FindObjectOfType<SceneContext>().Container;

            Transform man = Object.FindObjectOfType<ManView>().transform;
            // The facing is rounded to whole degrees.
            output.WriteLine("man " + Vector(man.position) + " facing " + Number(man.eulerAngles.y, "F0"));

            // The root and the marker are private fields, read through Serialized.Get.
            Transform root = (Transform) Serialized.Get(Object.FindObjectOfType<CameraFollow>(), "_root");
            output.WriteLine("camera " + Vector(root.position));

            Animator marker = (Animator) Serialized.Get(container.Resolve<HighlightView>(), "_selection");
            output.WriteLine("marker " + Vector(marker.transform.position));

            foreach (Transform t in Active())
            {
                DestructableComponent target = t.GetComponent<DestructableComponent>();
                if (target != null)
                {
                    // Each active object with a DestructableComponent gets one line, whether it is
                    // alive or dead.
                    output.WriteLine("target " + t.name + " " + Vector(t.position) + " facing " + Number(t.eulerAngles.y, "F0") + (target.Alive ? " alive" : " dead"));
                }
            }

            List<GameObject> sight = container.Resolve<VisionManager>().InSight();
            // A "-" stands for nothing in sight, whether the list is null or empty.
            output.WriteLine("sight" + (sight == null || sight.Count == 0 ? " -" : " " + string.Join(", ", sight.Select(g => g.name))));
        }

        private static string Path(Transform transform)
        {
            // Builds the full path from the root, the same form that Find accepts.
            string path = transform.name;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }

            return path;
        }

        private static string Describe(GameObject go)
        {
            StringBuilder line = new StringBuilder();

            foreach (Text text in go.GetComponents<Text>())
            {
                // Newlines are written as \n so that each object stays on one line.
                line.Append(" text \"").Append((text.text ?? string.Empty).Replace("\n", "\\n")).Append('"');
            }

            foreach (Image image in go.GetComponents<Image>())
            {
                line.Append(" image ").Append(image.sprite == null ? "-" : image.sprite.name);
                // Fill and alpha are printed only when below 1, so a full, opaque image adds only
                // its sprite name.
                if (image.fillAmount < 1f)
                {
                    line.Append(" fill ").Append(Number(image.fillAmount, "F2"));
                }

                if (image.color.a < 1f)
                {
                    line.Append(" alpha ").Append(Number(image.color.a, "F2"));
                }
            }

            foreach (Slider slider in go.GetComponents<Slider>())
            {
                line.Append(" slider ").Append(Number(slider.value, "F2"));
            }

            foreach (Button button in go.GetComponents<Button>())
            {
                line.Append(button.interactable ? " button on" : " button off");
            }

            foreach (CanvasGroup group in go.GetComponents<CanvasGroup>())
            {
                line.Append(" group ").Append(Number(group.alpha, "F2"));
            }

            return line.ToString();
        }

        private static string Vector(Vector3 v)
        {
            return Number(v.x, "F2") + " " + Number(v.y, "F2") + " " + Number(v.z, "F2");
        }

        private static string Number(float value, string format)
        {
            string text = value.ToString(format, Invariant);
            // -0.001 with "F2" gives "-0.00", which trims to nothing and so becomes "0.00";
            // "-0.50" keeps its sign.
            return text.StartsWith("-") && text.Trim('-', '0', '.') == string.Empty ? text.Substring(1) : text;
        }
    }
}
