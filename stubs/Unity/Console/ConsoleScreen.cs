// Stand-in for the Unity player's screen and touch input: a text console that lists the active panels with their visible
// texts and controls, clicks objects by path (as a pointer would), types into input fields and advances frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>One panel on the console screen: a live object with a BasePanel-derived component, or a child of a root Canvas.</summary>
    public sealed class PanelView
    {
        public string Name;
        public string Path;
        public string Type;
        public GameObject GameObject;
        /// <summary>Visible lines (texts and controls) in hierarchy order.</summary>
        public List<string> Lines = new List<string>();
        /// <summary>Visible texts (Text components, input values) in hierarchy order.</summary>
        public List<string> Texts = new List<string>();
        /// <summary>Paths of the clickable controls (buttons, toggles, other click handlers) that can be clicked now.</summary>
        public List<string> Clickables = new List<string>();
        public override string ToString() => $"{Name} [{Type}] {Path}";
    }

    /// <summary>
    /// The console screen of the stand-in player. Paths are object paths from a scene root, "Canvas/Mid/Panel_Login(Clone)/loginBtn";
    /// a sibling that repeats a name gets "[k]" (k-th repeat, from 1); any unique path suffix ("loginBtn",
    /// "Panel_Login(Clone)/loginBtn") is accepted too. REPL commands: screen, click, type, set, key, frames, wait, tree, find,
    /// log, help, quit.
    /// </summary>
    public static class ConsoleScreen
    {
        public static TextWriter Out { get; set; } = Console.Out;
        /// <summary>Name of the base class whose subclasses are panels (default "BasePanel").</summary>
        public static string PanelBaseClassName { get; set; } = "BasePanel";

        // ---------- paths ----------
        public static string PathOf(GameObject go)
        {
            if (go == null) return null;
            var parts = new List<string>();
            for (var t = go.transform; t != null; t = t.parent) parts.Add(Segment(t));
            parts.Reverse();
            return string.Join("/", parts);
        }

        static string Segment(Transform t)
        {
            IEnumerable<Transform> sibs = t.parent != null ? t.parent.children : Roots().Select(g => g.transform);
            int k = 0;
            foreach (var s in sibs) { if (s == t) break; if (s.name == t.name) k++; }
            return k == 0 ? t.name : $"{t.name}[{k}]";
        }

        static IEnumerable<GameObject> Roots() => GameObject.SceneObjects().Where(g => g.transform.parent == null);

        /// <summary>Finds an object by full path or unique path suffix; active objects win over inactive ones. Null if none or ambiguous.</summary>
        public static GameObject Find(string path) => Find(path, out _);

        public static GameObject Find(string path, out string error)
        {
            error = null;
            if (string.IsNullOrWhiteSpace(path)) { error = "no path"; return null; }
            var segs = path.Trim().Trim('/').Split('/');
            var matches = GameObject.SceneObjects().Where(g => Matches(g.transform, segs)).ToList();
            if (matches.Count > 1)
            {
                var active = matches.Where(g => g.activeInHierarchy).ToList();
                if (active.Count >= 1) matches = active;
                var exact = matches.Where(g => PathOf(g) == path.Trim('/')).ToList();
                if (exact.Count == 1) matches = exact;
            }
            if (matches.Count == 0) { error = $"no object at '{path}'"; return null; }
            if (matches.Count > 1) { error = $"'{path}' is ambiguous:\n  " + string.Join("\n  ", matches.Take(10).Select(PathOf)); return null; }
            return matches[0];
        }

        static bool Matches(Transform t, string[] segs)
        {
            for (int i = segs.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null) return false;
                var seg = segs[i];
                if (seg != t.name && seg != Segment(t)) return false;
            }
            return true;
        }

        // ---------- listing ----------
        static bool IsPanelComponent(Component c)
        {
            for (var k = c.GetType(); k != null; k = k.BaseType) if (k.Name == PanelBaseClassName) return true;
            return false;
        }
        static bool IsPanel(GameObject g) => g.GetComponents<MonoBehaviour>().Any(IsPanelComponent);

        /// <summary>Visible: active in hierarchy and no CanvasGroup above with alpha 0.</summary>
        public static bool IsVisible(GameObject g)
        {
            if (g == null || !g.activeInHierarchy) return false;
            for (var t = g.transform; t != null; t = t.parent)
                foreach (var cg in t.GetComponents<CanvasGroup>()) { if (cg.enabled && cg.alpha <= 0f) return false; if (cg.enabled && cg.ignoreParentGroups) break; }
            return true;
        }

        /// <summary>The panels now shown: active objects carrying a BasePanel subclass, plus the active children of root Canvases
        /// that contain no panel. Ordered as in the hierarchy.</summary>
        public static List<PanelView> Panels()
        {
            var result = new List<PanelView>();
            foreach (var root in Roots().ToList())
            {
                if (!root.activeInHierarchy) continue;
                foreach (var g in root.SelfAndDescendants())
                {
                    if (!g.activeInHierarchy || !IsPanel(g)) continue;
                    result.Add(Describe(g));
                }
                foreach (var canvas in root.GetComponentsInChildren<Canvas>())
                {
                    if (!canvas.isRootCanvas) continue;
                    foreach (Transform ch in canvas.transform)
                    {
                        if (!ch.gameObject.activeInHierarchy) continue;
                        if (ch.gameObject.SelfAndDescendants().Any(IsPanel)) continue;
                        if (!ch.gameObject.SelfAndDescendants().Any(x => x.GetComponent<Graphic>() != null || x.GetComponents<Selectable>().Length > 0)) continue;
                        result.Add(Describe(ch.gameObject));
                    }
                }
            }
            return result;
        }

        static PanelView Describe(GameObject panel)
        {
            var comp = panel.GetComponents<MonoBehaviour>().FirstOrDefault(IsPanelComponent);
            var v = new PanelView { Name = panel.name, Path = PathOf(panel), Type = comp?.GetType().Name ?? "", GameObject = panel };
            Walk(panel, panel, v);
            return v;
        }

        static void Walk(GameObject g, GameObject panel, PanelView v, bool inControl = false)
        {
            if (!IsVisible(g)) return;
            if (g != panel && IsPanel(g)) return;              // nested panels are listed on their own
            string path = PathOf(g);
            // Looking does not add: GetComponent would take an engine component to be on a prefab object.
            var sel = g.GetComponents<Selectable>().FirstOrDefault();
            bool hasClick = g.GetComponents<Component>().Any(c => c is IPointerClickHandler && (!(c is Behaviour b) || b.isActiveAndEnabled));
            switch (sel)
            {
                case InputField f:
                {
                    var shown = f.text.Length > 0 ? $"\"{f.text}\"" : $"(empty{(f.placeholder is Text ph && ph.text.Length > 0 ? ": " + ph.text : "")})";
                    v.Lines.Add($"[input{Flag(f)}] {shown}  {path}");
                    if (f.text.Length > 0) v.Texts.Add(f.text);
                    if (f.IsInteractable() && !f.readOnly) v.Clickables.Add(path);
                    return;
                }
                case Toggle t when t.isActiveAndEnabled:
                    v.Lines.Add($"[{(t.isOn ? "x" : " ")}{Flag(t)}] {Label(g)}  {path}");
                    if (t.IsInteractable()) v.Clickables.Add(path);
                    break;
                case Button b when b.isActiveAndEnabled:
                    v.Lines.Add($"[button{Flag(b)}] {Label(g)}  {path}");
                    if (b.IsInteractable()) v.Clickables.Add(path);
                    break;
                case Slider s when s.isActiveAndEnabled:
                    v.Lines.Add($"[slider{Flag(s)}] {s.value:0.###} ({s.minValue:0.###}..{s.maxValue:0.###})  {path}");
                    break;
                case Dropdown d when d.isActiveAndEnabled:
                    v.Lines.Add($"[dropdown{Flag(d)}] {d.value}: {string.Join(" | ", d.options.Select((o, i) => $"{i}={o.text}"))}  {path}");
                    if (d.IsInteractable()) v.Clickables.Add(path);
                    return;
                default:
                    if (hasClick && sel == null) { v.Lines.Add($"[clickable] {Label(g)}  {path}"); v.Clickables.Add(path); }
                    break;
            }
            var text = g.GetComponents<Text>().FirstOrDefault();
            if (text != null && text.isActiveAndEnabled && !string.IsNullOrWhiteSpace(text.text))
            {
                var s = text.text.Replace("\n", "⏎");
                v.Texts.Add(text.text);
                if (!inControl && (sel == null || !(sel is Button || sel is Toggle))) v.Lines.Add($"\"{s}\"  {path}");
            }
            bool control = inControl || (sel is Button || sel is Toggle) && sel.isActiveAndEnabled;
            foreach (var ch in g.transform.children.ToArray()) Walk(ch.gameObject, panel, v, control);
        }

        static string Flag(Selectable s) => s.IsInteractable() ? "" : " disabled";

        static string Label(GameObject g)
        {
            var texts = g.GetComponentsInChildren<Text>().Where(t => t.isActiveAndEnabled && !string.IsNullOrWhiteSpace(t.text) && IsVisible(t.gameObject)).Select(t => t.text.Replace("\n", "⏎")).ToList();
            return texts.Count > 0 ? "\"" + string.Join(" / ", texts) + "\"" : g.name;
        }

        /// <summary>What the screen shows outside the panels (the world the cameras see), as lines under them; set by the
        /// program that builds the scenes.</summary>
        public static Func<IEnumerable<string>> SceneLines { get; set; }

        /// <summary>The screen as text: each panel with its lines, then the scene's lines.</summary>
        public static string Render()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"--- frame {Time.frameCount}, t={Time.time:0.00}s, scene {SceneManagement.SceneManager.GetActiveScene().name} ---");
            var panels = Panels();
            if (panels.Count == 0) sb.AppendLine("(no panel shown)");
            foreach (var p in panels)
            {
                sb.AppendLine($"== {p.Name}{(p.Type.Length > 0 ? " <" + p.Type + ">" : "")}  {p.Path}");
                foreach (var l in p.Lines) sb.AppendLine("   " + l);
            }
            foreach (var l in SceneLines?.Invoke() ?? Enumerable.Empty<string>()) sb.AppendLine(l);
            return sb.ToString();
        }
        public static void Print() => Out.Write(Render());

        public static bool ScreenContains(string text) => Panels().Any(p => p.Texts.Any(t => t.Contains(text)) || p.Name.Contains(text));

        // ---------- input ----------
        /// <summary>Clicks the object at path as a pointer would: pointer down, up and click go to the first handler at or above it
        /// (a Button invokes onClick, a Toggle flips). False (with the reason in error) when missing, hidden, not clickable,
        /// not interactable or behind a CanvasGroup that blocks it.</summary>
        public static bool Click(string path) => Click(path, out _);
        public static bool Click(string path, out string error)
        {
            var go = Find(path, out error);
            if (go == null) return false;
            if (!IsVisible(go)) { error = $"'{PathOf(go)}' is not shown"; return false; }
            var target = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (target == null) { error = $"nothing clickable at '{PathOf(go)}'"; return false; }
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var cg in t.GetComponents<CanvasGroup>())
                    if (cg.enabled && !cg.blocksRaycasts) { error = $"'{PathOf(go)}' does not take clicks (CanvasGroup on {t.name})"; return false; }
            // Looking does not add (GetComponent would put a Selectable on a prefab object, which the listing then hides).
            var sel = target.GetComponents<Selectable>().FirstOrDefault();
            if (sel != null && !sel.IsInteractable()) { error = $"'{PathOf(target)}' is not interactable"; return false; }
            // The touch is handled in a frame's Update, as the EventSystem does.
            Engine.Step(() =>
            {
                var es = EventSystem.current;
                var data = new PointerEventData(es) { button = PointerEventData.InputButton.Left, eligibleForClick = true, clickCount = 1, clickTime = Time.unscaledTime };
                data.pointerCurrentRaycast = new RaycastResult { gameObject = go };
                data.pointerPressRaycast = data.pointerCurrentRaycast;
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
                var down = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
                data.pointerPress = target; data.rawPointerPress = go; data.pointerClick = target;
                if (sel != null) es.SetSelectedGameObject(target, data);
                ExecuteEvents.Execute(down ?? target, data, ExecuteEvents.pointerUpHandler);
                ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            });
            return true;
        }

        /// <summary>The canvases' layout size: a canvas is scaled from it to the screen (as the game's canvas scaler does, its
        /// drag code reads the pointer against 1280×720), centred on it.</summary>
        static readonly Vector2 CanvasReference = new Vector2(1280, 720);
        static Vector3 ScreenPointOfUI(GameObject g)
        {
            var w = g.transform.position;
            return new Vector3(Screen.width / 2f + w.x * Screen.width / CanvasReference.x, Screen.height / 2f + w.y * Screen.height / CanvasReference.y, 0f);
        }

        /// <summary>Drags the object at path onto the object at target as a finger does: a press on it, the pointer moved to where
        /// the target shows (begin-drag and drag events), and where both carry 2D colliders the target's OnTriggerEnter2D with the
        /// dragged object's collider, as 2D physics reports their overlap; then the release, the end of the drag and OnTriggerExit2D.</summary>
        public static bool Drag(string path, string targetPath, out string error)
        {
            var go = Find(path, out error);
            var target = go == null ? null : Find(targetPath, out error);
            if (target == null) return false;
            if (!IsVisible(go)) { error = $"'{PathOf(go)}' is not shown"; return false; }
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
            data.pointerCurrentRaycast = data.pointerPressRaycast = new RaycastResult { gameObject = go };
            Input.MovePointer(ScreenPointOfUI(go));
            var dragged = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler) ?? go;
            Input.MovePointer(ScreenPointOfUI(target));
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.beginDragHandler);
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.dragHandler);
            // Looking does not add: GetComponent would take a collider to be on a prefab object.
            var collider = dragged.GetComponents<Collider2D>().FirstOrDefault();
            bool overlap = collider != null && target.GetComponents<Collider2D>().Any();
            if (overlap) target.SendMessage("OnTriggerEnter2D", collider, SendMessageOptions.DontRequireReceiver);
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.endDragHandler);
            if (overlap) target.SendMessage("OnTriggerExit2D", collider, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        /// <summary>Types text into the InputField at path (or below it): sets the text (onValueChanged) and ends the edit (onSubmit, onEndEdit).</summary>
        public static bool Type(string path, string text) => Type(path, text, out _);
        public static bool Type(string path, string text, out string error)
        {
            var go = Find(path, out error);
            if (go == null) return false;
            var f = go.GetComponent<InputField>() ?? go.GetComponentInChildren<InputField>() ?? go.GetComponentInParent<InputField>();
            if (f == null) { error = $"no input field at '{PathOf(go)}'"; return false; }
            if (!IsVisible(f.gameObject)) { error = $"'{PathOf(f.gameObject)}' is not shown"; return false; }
            if (!f.IsInteractable() || f.readOnly) { error = $"'{PathOf(f.gameObject)}' is not editable"; return false; }
            try { f.TypeAndSubmit(text ?? ""); }
            catch (Exception e) { Debug.LogException(e); error = "a listener failed: " + e.Message; return false; }
            return true;
        }

        /// <summary>Sets a Slider/Scrollbar value or a Dropdown index (or a Toggle on/off) as a user would (events fire).</summary>
        public static bool Set(string path, string value, out string error)
        {
            var go = Find(path, out error);
            if (go == null) return false;
            var sel = go.GetComponents<Selectable>().FirstOrDefault();
            if (sel == null || !IsVisible(go)) { error = $"no control shown at '{PathOf(go)}'"; return false; }
            if (!sel.IsInteractable()) { error = $"'{PathOf(go)}' is not interactable"; return false; }
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            switch (sel)
            {
                case Slider s when float.TryParse(value, System.Globalization.NumberStyles.Float, ci, out var f): s.value = f; return true;
                case Scrollbar s when float.TryParse(value, System.Globalization.NumberStyles.Float, ci, out var f): s.value = f; return true;
                case Dropdown d when int.TryParse(value, out var i): d.value = i; return true;
                case Toggle t: t.isOn = value == "on" || value == "true" || value == "1"; return true;
            }
            error = $"cannot set '{value}' on {sel.GetType().Name}";
            return false;
        }

        public static void Frames(int n) => Engine.Run(n);
        public static void Wait(float seconds) => Engine.RunFor(seconds);

        /// <summary>The active hierarchy under path (or every root) as indented text.</summary>
        public static string Tree(string path = null, bool includeInactive = false)
        {
            var sb = new StringBuilder();
            IEnumerable<GameObject> start = path == null ? Roots() : new[] { Find(path) }.Where(g => g != null);
            foreach (var g in start) Dump(g, 0, sb, includeInactive);
            return sb.ToString();
        }
        static void Dump(GameObject g, int depth, StringBuilder sb, bool inactive)
        {
            if (!inactive && !g.activeSelf) return;
            var comps = string.Join(",", g.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
            sb.AppendLine($"{new string(' ', depth * 2)}{Segment(g.transform)}{(g.activeSelf ? "" : " (inactive)")}{(comps.Length > 0 ? "  <" + comps + ">" : "")}");
            foreach (var ch in g.transform.children.ToArray()) Dump(ch.gameObject, depth + 1, sb, inactive);
        }

        // ---------- commands ----------
        const string Help = @"commands:
  screen | s                 list the shown panels, texts and controls
  click <path>               click a button / toggle / clickable object
  type <path> <text>         type text into an input field (ends the edit)
  set <path> <value>         slider/scrollbar value, dropdown index, toggle on|off
  key <KeyCode>              press a key for one frame (Input.GetKeyDown)
  tap <x> <y>                tap the screen at a pixel position for one frame (mouse up, Input.mousePosition)
  drag <path> <target>       drag an object onto another (press, move, 2D trigger enter, release)
  frames <n> | f <n>         run n frames
  wait <seconds> | w <s>     run frames for that many seconds of game time
  tree [path] | treeall [path]   object hierarchy (active / all)
  find <name>                paths of objects with that name
  log on|off                 show or hide Debug.Log output
  help | quit";

        /// <summary>Commands that the game's start and the plug-ins' stand-ins add: name → help line and what runs with the rest of the line.</summary>
        static readonly SortedDictionary<string, (string Help, Action<string> Run)> added = new SortedDictionary<string, (string, Action<string>)>();
        public static void AddCommand(string name, string help, Action<string> run) => added[name] = (help, run);

        /// <summary>Runs one command line; output goes to Out. Returns false for quit/exit.</summary>
        public static bool Execute(string line)
        {
            try { return ExecuteCore(line); }
            catch (Exception e) { Debug.LogException(e); return true; }
        }

        static bool ExecuteCore(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return true;
            int sp = line.IndexOf(' ');
            string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            string error;
            switch (cmd)
            {
                case "quit": case "exit": case "q": return false;
                case "help": case "?": Out.WriteLine(Help); foreach (var c in added.Values) Out.WriteLine("  " + c.Help); break;
                case "screen": case "s": Print(); break;
                case "click": case "c":
                {
                    var clicked = Find(Unquote(rest));
                    Out.WriteLine(Click(Unquote(rest), out error) ? $"clicked {rest}{Moved(clicked, Unquote(rest))}" : "click failed: " + error); break;
                }
                case "type": case "t":
                {
                    var (p, text) = SplitPathAndText(rest);
                    Out.WriteLine(Type(p, text, out error) ? $"typed into {p}" : "type failed: " + error); break;
                }
                case "set":
                {
                    var (p, text) = SplitPathAndText(rest);
                    Out.WriteLine(Set(p, text, out error) ? $"set {p} = {text}" : "set failed: " + error); break;
                }
                case "key": case "k":
                    if (Enum.TryParse<KeyCode>(rest, true, out var key)) { Input.PressKey(key); Engine.Step(); Out.WriteLine($"pressed {key}"); }
                    else Out.WriteLine($"unknown key '{rest}'");
                    break;
                case "drag":
                {
                    var (p, target) = SplitPathAndText(rest);
                    var dragged = Find(p);
                    Out.WriteLine(Drag(p, target, out error) ? $"dragged {p} onto {target}{Moved(dragged, p)}" : "drag failed: " + error); break;
                }
                case "tap":
                {
                    var xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var tx)
                        && float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var ty))
                    { Input.Tap(new Vector2(tx, ty)); Engine.Step(); Out.WriteLine($"tapped {tx} {ty}"); }
                    else Out.WriteLine("tap needs a screen position: tap x y");
                    break;
                }
                case "frames": case "f":
                    Frames(int.TryParse(rest, out var n) ? n : 1); Out.WriteLine($"frame {Time.frameCount}"); break;
                case "wait": case "w":
                    Wait(float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var sec) ? sec : 1f);
                    Out.WriteLine($"t={Time.time:0.00}s frame {Time.frameCount}"); break;
                case "tree": Out.Write(Tree(rest.Length > 0 ? Unquote(rest) : null)); break;
                case "treeall": Out.Write(Tree(rest.Length > 0 ? Unquote(rest) : null, true)); break;
                case "find":
                    foreach (var g in GameObject.SceneObjects().Where(g => g.name == Unquote(rest)))
                        Out.WriteLine($"{PathOf(g)}{(g.activeInHierarchy ? "" : " (inactive)")}");
                    break;
                case "log":
                    Debug.unityLogger.logEnabled = rest != "off"; Out.WriteLine($"log {(Debug.unityLogger.logEnabled ? "on" : "off")}"); break;
                default:
                    if (added.TryGetValue(cmd, out var command)) command.Run(rest);
                    else Out.WriteLine($"unknown command '{cmd}' (help lists them)");
                    break;
            }
            return true;
        }

        /// <summary>The object's new path when it no longer stands at path (a tap may move it among its siblings).</summary>
        static string Moved(GameObject g, string path)
        {
            var now = g ? PathOf(g) : null;
            return now == null || now == path.Trim('/') || now.EndsWith("/" + path.Trim('/')) ? "" : $" (now {now})";
        }

        static string Unquote(string s) { s = s.Trim(); return s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s.Substring(1, s.Length - 2) : s; }

        static (string, string) SplitPathAndText(string rest)
        {
            rest = rest.Trim();
            string path;
            if (rest.StartsWith("\"")) { int e = rest.IndexOf('"', 1); path = e < 0 ? rest.Substring(1) : rest.Substring(1, e - 1); rest = e < 0 ? "" : rest.Substring(e + 1); }
            else { int sp = rest.IndexOf(' '); path = sp < 0 ? rest : rest.Substring(0, sp); rest = sp < 0 ? "" : rest.Substring(sp + 1); }
            return (path, Unquote(rest));
        }

        /// <summary>
        /// The read-eval loop: reads commands from input (default stdin) on a background thread while the player loop keeps
        /// running (in real time, RealTimePacing on) so the game stays live between commands; at least one frame runs after
        /// each command. Returns at quit, end of input or Application.Quit().
        /// </summary>
        public static void RunRepl(TextReader input = null, bool prompt = true)
        {
            input ??= Console.In;
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                try { string l; while ((l = input.ReadLine()) != null) lines.Add(l); } catch (Exception) { }
                lines.CompleteAdding();
            }) { IsBackground = true, Name = "console-input" };
            reader.Start();
            bool oldPacing = Engine.RealTimePacing;
            Engine.RealTimePacing = true;
            try
            {
                if (prompt) { Out.WriteLine("Console screen ready (help lists the commands)."); Out.Write("> "); Out.Flush(); }
                while (!Engine.QuitRequested)
                {
                    if (lines.TryTake(out var line))
                    {
                        if (!Execute(line)) break;
                        Engine.Step();
                        if (prompt) { Out.Write("> "); Out.Flush(); }
                    }
                    else if (lines.IsCompleted) break;
                    else Engine.Step();
                }
            }
            finally { Engine.RealTimePacing = oldPacing; }
        }
    }
}
