// Stand-in for the Unity player's main loop and input (headless, for running the game's code without Unity):
// runs frames at a fixed step, delivers clicks, presses, drags, messages and the back key to objects found by
// path, prints the UI as text, fills empty serialized fields of placed components, and resets between tests.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Game time per frame, in seconds.</summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>Real milliseconds slept after each frame, so network threads can answer.</summary>
        public static int SleepPerFrameMs = 1;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every exception the game threw into the engine (also printed by Debug.LogException).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static readonly Queue<Action> posted = new Queue<Action>();
        static bool backPending;

        /// <summary>Queues an action (from any thread) to run on the main thread at the start of the next frame.</summary>
        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }

        /// <summary>Runs frames (none once Application.Quit was called): posted actions, Start, Update, coroutines, Invokes, animations, LateUpdate, end of frame, destroys.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs as many frames as the given game seconds take.</summary>
        public static void Wait(float seconds)
        {
            Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4)));
        }

        /// <summary>Runs frames until the condition holds (true) or as many frames as the seconds take have run (false).</summary>
        public static bool WaitUntil(Func<bool> condition, float timeoutSeconds)
        {
            int left = (int)Math.Ceiling(timeoutSeconds / FrameTime - 1e-4);
            while (!condition())
            {
                if (left-- <= 0 || QuitRequested) return false;
                Frame();
            }
            return true;
        }

        static void Frame()
        {
            if (QuitRequested) return;
            Time.frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            if (backPending) { backPending = false; Input.backFrame = Time.frameCount; }

            while (true)
            {
                Action a;
                lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }

            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour m in live)
                if (m.onEnabled && !m.started && !m.destroyed) { m.started = true; Engine.Call(m, "Start"); }
            foreach (MonoBehaviour m in live)
                if (m.onEnabled && m.started && !m.destroyed) Engine.Call(m, "Update");
            Engine.RunCoroutines(false);
            Engine.RunInvokes();
            ActiveAnimation.Tick();
            foreach (MonoBehaviour m in Behaviours())
                if (m.onEnabled && m.started && !m.destroyed) Engine.Call(m, "LateUpdate");
            Engine.RunCoroutines(true);
            Engine.FlushDestroyQueue();
            if (SleepPerFrameMs > 0) Thread.Sleep(SleepPerFrameMs);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in Engine.LiveObjects(false))
                foreach (Component c in g.comps) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        // ---------------- finding ----------------
        /// <summary>
        /// The first active object matching PATH: names joined by '/', the last is the object, each earlier name
        /// its direct parent; the first name may be anywhere. Null when none.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/');
            foreach (GameObject g in Engine.LiveObjects(false)) if (Engine.MatchPath(g, parts)) return g;
            return null;
        }

        static GameObject Need(string path)
        {
            GameObject g = Find(path);
            if (g == null) throw new InvalidOperationException("No active object at path '" + path + "'");
            return g;
        }

        // ---------------- input ----------------
        /// <summary>Clicks the object: NGUI's OnClick message (which fires UIEventListener.onClick) on it.</summary>
        public static void Click(string path)
        {
            GameObject g = Need(path);
            Touch(g, Vector2.zero);
            g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            UICamera.currentTouch = null;
        }

        /// <summary>
        /// Presses (true) or releases (false) on the object: mouse button 0 held, UICamera.lastHit on it, and
        /// NGUI's OnPress(bool) message on it.
        /// </summary>
        public static void Press(string path, bool pressed)
        {
            GameObject g = Need(path);
            Touch(g, Vector2.zero);
            SetButton(pressed);
            UICamera.MouseOrTouch t = UICamera.GetTouch(1, true);
            t.pressed = pressed ? g : null;
            g.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
            if (!pressed) UICamera.currentTouch = null;
        }

        /// <summary>
        /// Drags from one object onto another over four frames: press on the source (OnPress(true)); an upward move
        /// (OnDragStart, OnDrag(delta)); the pointer over the target (UICamera.lastHit / lastWorldPosition on it,
        /// OnDrag); release over the target (OnPress(false) and OnDragEnd on the source, OnDrop(source) on the target).
        /// The game's own drag code reads Input.GetMouseButton(0), UICamera.currentTouch.delta and UICamera.lastHit.
        /// </summary>
        public static void Drag(string fromPath, string toPath)
        {
            GameObject from = Need(fromPath), to = Need(toPath);
            UICamera.MouseOrTouch t = UICamera.GetTouch(1, true);
            Touch(from, Vector2.zero);
            SetButton(true);
            t.pressed = from;
            from.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            Step(1);

            Touch(from, new Vector2(0, 10));
            from.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
            from.SendMessage("OnDrag", new Vector2(0, 10), SendMessageOptions.DontRequireReceiver);
            Step(1);

            Vector3 d = to.transform.position - from.transform.position;
            Vector2 delta = new Vector2(d.x, d.y);
            if (delta.x == 0 && delta.y == 0) delta = new Vector2(0, 1);
            Touch(to, delta);
            from.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
            Step(1);

            Touch(to, Vector2.zero);
            SetButton(false);
            t.pressed = null;
            from.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            to.SendMessage("OnDrop", from, SendMessageOptions.DontRequireReceiver);
            from.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
            Step(1);
            UICamera.currentTouch = null;
        }

        static void Touch(GameObject over, Vector2 delta)
        {
            Collider col = over.GetComponent<Collider>() ?? over.AddComponent<BoxCollider>();
            UICamera.MouseOrTouch t = UICamera.GetTouch(1, true);
            Vector3 p = over.transform.position;
            t.pos = new Vector2(p.x, p.y);
            t.delta = delta;
            t.current = over;
            UICamera.currentTouch = t;
            UICamera.lastHit = new RaycastHit(col);
            UICamera.lastWorldPosition = p;
        }

        static void SetButton(bool down)
        {
            Input.mouseHeld = down;
        }

        /// <summary>Sends a message by method name with a string argument to the object; false when nothing received it.</summary>
        public static bool Send(string path, string method, string arg)
        {
            return Engine.Send(Need(path), method, arg);
        }

        /// <summary>The back key: Input.GetKeyDown(KeyCode.Escape) is true during the next frame.</summary>
        public static void Back() { backPending = true; }

        // ---------------- screen ----------------
        /// <summary>
        /// Every active object under the UIRoots, one line each, indented two spaces per depth: the name, then
        /// label="text", sprite=name, slider=value when the object has a UILabel, UISprite, UISlider/UIProgressBar.
        /// Then what a user hears: a line for each looping AudioSource that plays, its clip and volume.
        /// </summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (UIRoot root in UIRoot.list.ToArray())
                if (root != null && root.gameObject.activeInHierarchy) Dump(root.gameObject, 0, sb);
            foreach (AudioSource music in Object.FindObjectsOfType<AudioSource>())
                if (music.isPlaying && music.loop)
                    sb.Append("music ").Append(music.clip.name).Append("  volume=").Append(music.volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
            return sb.ToString();
        }

        static void Dump(GameObject g, int depth, StringBuilder sb)
        {
            if (!g.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(g.name);
            UILabel label = g.GetComponent<UILabel>();
            if (label != null) sb.Append("  label=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
            UISprite sprite = g.GetComponent<UISprite>();
            if (sprite != null && sprite.spriteName != null) sb.Append("  sprite=").Append(sprite.spriteName);
            UIProgressBar bar = g.GetComponent<UIProgressBar>();
            if (bar != null) sb.Append("  slider=").Append(bar.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            sb.Append('\n');
            foreach (Transform k in g.transform.kids.ToArray()) Dump(k.go, depth + 1, sb);
        }

        // ---------------- reset ----------------
        /// <summary>
        /// Destroys every object (OnDisable/OnDestroy run) and clears the engine's statics: time, input, coroutines,
        /// invokes, UIRoot.list, UICamera, Localization, Resources cache, PlayerPrefs cache (re-read from the file),
        /// data folder setting, sign-in, QuitRequested, Exceptions and posted actions.
        /// </summary>
        public static void Reset()
        {
            Engine.Clear();
            lock (posted) posted.Clear();
            backPending = false;
            QuitRequested = false;
            lock (Exceptions) Exceptions.Clear();
            ActiveAnimation.running.Clear();
            UIRoot.list.Clear();
            UICamera.Reset();
            Localization.dictionary.Clear();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Input.Reset();
            Time.Reset();
            Random.Reset();
        }
    }
}
