// Stand-in for the Unity engine's runtime core: the scene's root list, lifecycle messages (Awake, OnEnable,
// OnDisable, Start, Update, LateUpdate, OnDestroy) called by reflection, SendMessage, Instantiate, Destroy,
// coroutines, Invoke and the filling of empty serialized fields (headless, for running the game's code without Unity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const int FillDepth = 4;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();

        internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Assembly self = typeof(Engine).Assembly;

        // ---------- tree ----------
        internal static GameObject Root(GameObject g)
        {
            Transform t = g.transform;
            while (t.parentT != null) t = t.parentT;
            return t.go;
        }

        /// <summary>Every scene object (not prefab assets), depth first; only active ones unless includeInactive.</summary>
        internal static List<GameObject> LiveObjects(bool includeInactive)
        {
            var list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) if (!r.asset) Walk(r, list, includeInactive);
            return list;
        }
        static void Walk(GameObject g, List<GameObject> list, bool includeInactive)
        {
            if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) return;
            list.Add(g);
            foreach (Transform k in g.transform.kids.ToArray()) Walk(k.go, list, includeInactive);
        }

        internal static bool MatchPath(GameObject g, string[] parts)
        {
            if (!MatchName(g, parts[parts.Length - 1])) return false;
            Transform t = g.transform;
            for (int i = parts.Length - 2; i >= 0; i--)
            {
                t = t.parentT;
                if (t == null || !MatchName(t.go, parts[i])) return false;
            }
            return true;
        }

        /// <summary>A name, or "name[n]": the n-th (from 1) active object of that name under the same parent.</summary>
        static bool MatchName(GameObject g, string part)
        {
            int open = part.EndsWith("]") ? part.LastIndexOf('[') : -1;
            if (g.name == part || open < 0 || g.name != part.Substring(0, open)) return g.name == part;
            List<GameObject> same = (g.transform.parentT != null ? g.transform.parentT.kids.Select(k => k.go) : roots)
                .Where(s => s.name == g.name && s.activeInHierarchy).ToList();
            return part.Substring(open + 1, part.Length - open - 2) == (same.IndexOf(g) + 1).ToString();
        }

        // ---------- lifecycle ----------
        internal static void ReconcileTree(GameObject g)
        {
            if (g.IsAsset) return;
            foreach (Component c in g.comps.ToArray()) Reconcile(c);
            foreach (Transform k in g.transform.kids.ToArray()) ReconcileTree(k.go);
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable state in line with its object's active state.</summary>
        internal static void Reconcile(Component c)
        {
            if (c.destroyed || c.go == null || c.go.IsAsset) return;
            bool act = c.go.activeInHierarchy && !c.dying;
            if (act && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
                act = c.go.activeInHierarchy && !c.dying;
            }
            bool en = act && (!(c is Behaviour b) || b.en);
            if (en && !c.onEnabled) { c.onEnabled = true; Call(c, "OnEnable"); }
            else if (!en && c.onEnabled)
            {
                c.onEnabled = false;
                Call(c, "OnDisable");
                if (!c.go.activeInHierarchy && c is MonoBehaviour m) StopCoroutines(m, x => true);
            }
        }

        internal static Component Add(GameObject g, Type type, int fillDepth)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) throw new ArgumentException("Cannot add component of type " + type);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && g.GetComponent(r.m_Type0) == null && !r.m_Type0.IsAbstract) Add(g, r.m_Type0, -1);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            g.comps.Add(c);
            if (fillDepth >= 0) Fill(c, fillDepth);
            Reconcile(c);
            return c;
        }

        // ---------- reflection calls ----------
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(All))
                        if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
                methodCache[key] = found;
                return found;
            }
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        /// <summary>Calls a parameterless message method such as Awake or Update; an IEnumerator Start runs as a coroutine.</summary>
        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            if (m == null) return;
            object r = Invoke(c, m, null);
            if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, null);
        }

        internal static bool Send(GameObject g, string name, object value)
        {
            bool any = false;
            foreach (Component c in g.comps.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = null;
                if (value != null)
                {
                    m = FindMethod(c.GetType(), name, 1);
                    if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
                }
                if (m == null) m = FindMethod(c.GetType(), name, 0);
                if (m == null && value == null)
                {
                    m = FindMethod(c.GetType(), name, 1);
                    if (m != null && m.GetParameters()[0].ParameterType.IsValueType) m = null;
                }
                if (m == null) continue;
                any = true;
                object r = Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (r is IEnumerator e) StartCoroutine((MonoBehaviour)c, e, null);
            }
            return any;
        }

        // ---------- Instantiate ----------
        internal static Object Instantiate(Object original)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return CloneAsset(original);
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(srcGo, null, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            ReconcileTree(copy);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { layer = src.layer };
            g.selfActive = src.selfActive;
            map[src] = g;
            Transform st = src.transform, t = g.transform;
            map[st] = t;
            if (parent != null) { roots.Remove(g); t.parentT = parent; parent.kids.Add(t); }
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (Component c in src.comps)
            {
                if (c is Transform || c.dying) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (c is Behaviour b) ((Behaviour)n).en = b.en;
                g.comps.Add(n);
                map[c] = n;
            }
            foreach (Transform k in st.kids) CloneTree(k.go, t, map);
            return g;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.DeclaringType.Assembly == self;
        }

        static bool CoreType(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && !CoreType(t) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                    if (Serialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
            if (v is Array a && !(v is string))
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v; var n = (IList)Activator.CreateInstance(vt);
                foreach (object o in src) n.Add(CopyValue(o, map));
                return n;
            }
            // Any other reference value, such as an instance of a [Serializable] class, is shared
            // between the original and the clone in this stub, unlike Unity's Instantiate, which
            // gives the clone its own copy of each serialized class instance.
            return v;
        }

        static Object CloneAsset(Object original)
        {
            var n = (Object)Activator.CreateInstance(original.GetType(), true);
            var map = new Dictionary<object, object>();
            CopyFields(original, n, map);
            n.name = original.name + "(Clone)";
            return n;
        }

        // ---------- Destroy ----------
        internal static void Destroy(Object obj, bool immediate)
        {
            if (Object.Dead(obj)) return;
            if (!immediate) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); return; }
            // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform component and logs an error telling the caller to
            // destroy the GameObject instead.
            if (obj is GameObject g) DestroyObject(g);
            else if (obj is Transform tr) DestroyObject(tr.go);
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        internal static void FlushDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Destroy(o, true);
            }
        }

        static void DestroyObject(GameObject g)
        {
            if (g.destroyed || g.dying) return;
            g.dying = true;
            ReconcileTree(g);
            var all = new List<GameObject>();
            Collect(g, all);
            foreach (GameObject x in all)
                foreach (Component c in x.comps.ToArray())
                {
                    if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
                    Forget(c);
                }
            foreach (GameObject x in all) x.destroyed = true;
            Transform t = g.transform;
            if (t.parentT != null) t.parentT.kids.Remove(t);
            roots.Remove(g);
        }
        static void Collect(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform k in g.transform.kids.ToArray()) Collect(k.go, list);
        }

        static void DestroyComponent(Component c)
        {
            if (c.dying) return;
            c.dying = true;
            Reconcile(c);
            if (c.awoken) Call(c, "OnDestroy");
            Forget(c);
            c.go.comps.Remove(c);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m, x => true);
                invokes.RemoveAll(i => ReferenceEquals(i.target, m));
            }
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, method = method, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner) && which(c)) { c.done = true; coroutines.Remove(c); }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.done) return false;
            if (endOfFrame) return c.endOfFrame;
            if (c.endOfFrame || c.steppedFrame >= Time.frameCount) return false;
            if (c.waitOn is Coroutine w) return w.done;
            if (c.waitOn is AsyncOperation op) return op.isDone;
            return Time.time >= c.until;
        }

        /// <summary>Runs every coroutine whose wait is over (endOfFrame: those waiting for the end of the frame).</summary>
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (Ready(c, endOfFrame)) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            co.endOfFrame = false; co.waitOn = null; co.until = 0;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; break; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) co.until = Time.time + ws.seconds;
                else if (y is WaitForEndOfFrame) co.endOfFrame = true;
                else if (y is Coroutine || y is AsyncOperation) co.waitOn = y;
                break;
            }
        }

        internal static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.time < i.at) continue;
                if (Object.Dead(i.target)) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Invoke(i.target, m, null);
            }
        }

        // ---------- filling empty serialized fields ----------
        /// <summary>
        /// Sets each empty public or [SerializeField] field of the game's component to a blank object:
        /// GameObject / Component fields get a child named after the field (holding that component, itself
        /// filled down to the given depth), asset fields a blank asset, and null lists or arrays an empty one.
        /// </summary>
        internal static void Fill(Component c, int depth)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != self; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    Type ft = f.FieldType;
                    object cur = f.GetValue(c);
                    try
                    {
                        if (ft.IsArray) { if (cur == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                        if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (cur == null) f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                        if (cur != null || !typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || ft == typeof(Object)) continue;
                        // Filling an empty reference field with a new child object or a blank
                        // asset happens only in this stub; Unity creates nothing for an unassigned
                        // reference field and leaves it comparing equal to null.
                        if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                        {
                            if (depth <= 0) continue;
                            var child = new GameObject(f.Name);
                            child.transform.SetParent(c.transform, false);
                            if (ft == typeof(GameObject)) f.SetValue(c, child);
                            else if (ft == typeof(Transform)) f.SetValue(c, child.transform);
                            else f.SetValue(c, Add(child, ft, depth - 1));
                        }
                        else
                        {
                            var a = (Object)Activator.CreateInstance(ft, true);
                            a.name = f.Name;
                            f.SetValue(c, a);
                        }
                    }
                    catch (Exception e) { Debug.LogWarning("Fill " + t.Name + "." + f.Name + ": " + e.Message); }
                }
        }

        // ---------- reset ----------
        internal static void Clear()
        {
            for (int pass = 0; pass < 5 && roots.Count > 0; pass++)
                foreach (GameObject r in roots.ToArray()) Destroy(r, true);
            roots.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
        }
    }
}
