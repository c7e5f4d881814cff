// Part of the plain stand-in for the Unity engine: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour), the lifecycle calls (Awake, OnEnable, Start, OnDisable, OnDestroy),
// Destroy at frame end, DontDestroyOnLoad, FindObjectOfType and Instantiate as a deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string nameField = "";
        internal bool destroyed;

        public string name
        {
            get => this is Component c && !(c.go is null) ? c.go.nameField : nameField;
            set { if (this is Component c && !(c.go is null)) c.go.nameField = value; else nameField = value; }
        }

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) => World.RequestDestroy(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            // A child object, or a component on one, marks its topmost ancestor here, so the whole
            // tree survives scene loads. Unity accepts only root objects, or components on them,
            // and logs a warning for any other object.
            GameObject g = obj as GameObject ?? (obj as Component)?.go;
            if (g is null) return;
            while (!(g.transform.parentT is null)) g = g.transform.parentT.go;
            g.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in World.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (g is T gt) return gt;
                foreach (var c in g.comps) if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public static Object Instantiate(Object original) => World.Clone(original);
        public static T Instantiate<T>(T original) where T : Object => (T)World.Clone(original);
    }

    public class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isTemplate;
        internal bool dontDestroy;
        internal long order;
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            nameField = name;
            isTemplate = World.buildingTemplate;
            var t = new Transform { go = this };
            comps.Add(t);
            order = World.nextOrder++;
            if (!isTemplate) World.objects.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => !isTemplate && !destroyed && ActiveChain;
        internal bool ActiveChain
        {
            get
            {
                for (var t = transform; !(t is null); t = t.parentT)
                    if (!t.go.activeSelfField) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            World.ChangeActivation(this, () => activeSelfField = value);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) return MakeRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour mb && !isTemplate)
            {
                World.behaviours.Add(mb);
                if (activeInHierarchy) World.Activate(mb);
            }
            return c;
        }

        internal RectTransform MakeRectTransform()
        {
            if (transform is RectTransform rt0) return rt0;
            var old = transform;
            var rt = new RectTransform { go = this, lp = old.lp, lr = old.lr, ls = old.ls, parentT = old.parentT };
            rt.children.AddRange(old.children);
            foreach (var ch in rt.children) ch.parentT = rt;
            if (!(old.parentT is null)) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            old.children.Clear();
            old.parentT = null;
            comps[0] = rt;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> list)
        {
            if (g.destroyed || !g.ActiveChain) return;
            foreach (var c in g.comps) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var ch in g.transform.children.ToArray()) Collect(ch.go, list);
        }

        public void SendMessage(string methodName)
        {
            bool found = false;
            foreach (var c in comps.ToArray())
            {
                if (c.destroyed) continue;
                var m = Callbacks.Find(c.GetType(), methodName, 0);
                if (m == null) continue;
                found = true;
                Callbacks.Invoke(c, m, null);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        /// <summary>
        /// Destroying a component or its object leaves go set. In this stub, gameObject, transform
        /// and GetComponent keep answering on a destroyed component, whereas Unity throws
        /// MissingReferenceException when a destroyed component is used this way.
        /// </summary>
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb && !(go is null) && go.activeInHierarchy && !destroyed)
                {
                    if (value) World.Activate(mb); else World.Deactivate(mb);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Callbacks.Find(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(this, null); }
            catch (TargetInvocationException ex) { Host.Report(ex.InnerException ?? ex); return null; }
            return Coroutines.Start(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, routine, null);
        public void StopCoroutine(string methodName) => Coroutines.Stop(this, null, methodName);
        public void StopAllCoroutines() => Coroutines.StopAll(this);
    }

    // Finds and calls the game's message methods (public or not), cached per type.
    internal static class Callbacks
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (cache.TryGetValue(key, out var m)) return m;
            m = null;
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.ContainsGenericParameters) { m = mi; break; }
                if (m != null) break;
            }
            cache[key] = m;
            return m;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { Host.Report(ex.InnerException ?? ex); return null; }
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = Find(mb.GetType(), name, 0);
            if (m == null) return;
            var r = Invoke(mb, m, null);
            if (r is IEnumerator e && name == "Start") Coroutines.Start(mb, e, null);
        }
    }

    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static bool buildingTemplate;
        internal static long nextOrder;

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Callbacks.Call(mb, "Awake"); }
            if (mb.enabledField && !mb.onEnableCalled && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Callbacks.Call(mb, "OnEnable");
            }
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            Callbacks.Call(mb, "OnDisable");
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject>();
            void Walk(GameObject g) { list.Add(g); foreach (var c in g.transform.children.ToArray()) Walk(c.go); }
            Walk(root);
            return list;
        }

        // Applies a change (SetActive, SetParent) and runs the callbacks of every object whose
        // active-in-hierarchy state it flips.
        internal static void ChangeActivation(GameObject root, Action change)
        {
            var list = Subtree(root);
            var before = new bool[list.Count];
            for (int i = 0; i < list.Count; i++) before[i] = list[i].activeInHierarchy;
            change();
            for (int i = 0; i < list.Count; i++)
            {
                var g = list[i];
                bool after = g.activeInHierarchy;
                if (after == before[i] || g.destroyed) continue;
                foreach (var c in g.comps.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (after) { if (g.activeInHierarchy) Activate(mb); }
                    else { Coroutines.StopAll(mb); Deactivate(mb); }
                }
            }
        }

        internal static void RequestDestroy(Object obj)
        {
            if (obj is null || obj.destroyed || pendingDestroy.Contains(obj)) return;
            pendingDestroy.Add(obj);
        }

        internal static void ApplyDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in batch) DestroyNow(o, true);
            }
        }

        internal static void DestroyNow(Object o, bool callbacks)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var list = Subtree(g);
                if (callbacks)
                {
                    foreach (var x in list)
                        foreach (var c in x.comps.ToArray())
                            if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); Deactivate(mb); }
                    foreach (var x in list)
                        foreach (var c in x.comps.ToArray())
                            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Callbacks.Call(mb, "OnDestroy");
                }
                var p = g.transform.parentT;
                if (!(p is null)) p.children.Remove(g.transform);
                g.transform.parentT = null;
                foreach (var x in list)
                {
                    x.destroyed = true;
                    foreach (var c in x.comps)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); behaviours.Remove(mb); }
                    }
                    objects.Remove(x);
                }
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
                if (c is MonoBehaviour mb)
                {
                    Coroutines.StopAll(mb);
                    if (callbacks) { Deactivate(mb); if (mb.awoken) Callbacks.Call(mb, "OnDestroy"); }
                    behaviours.Remove(mb);
                }
                c.go?.comps.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        internal static IEnumerable<GameObject> Roots()
        {
            foreach (var g in objects.ToArray())
                if (!g.destroyed && g.transform.parentT is null) yield return g;
        }

        // ---- Instantiate: deep copy of a GameObject hierarchy ----
        internal static Object Clone(Object original)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.go;
            if (srcRoot is null)
            {
                // An object that is neither a GameObject nor a component is copied with
                // MemberwiseClone. Every field, serialized or not, ends up shared shallowly with
                // the original, whereas Unity copies only serialized data for such objects.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.destroyed = false;
                copy.nameField = original.nameField + "(Clone)";
                return copy;
            }

            var srcList = Subtree(srcRoot);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = buildingTemplate;
            buildingTemplate = true; // build detached, register below
            var dstList = new List<GameObject>();
            try
            {
                foreach (var s in srcList)
                {
                    var d = new GameObject(s.nameField) { activeSelfField = s.activeSelfField, layer = s.layer };
                    map[s] = d;
                    dstList.Add(d);
                    if (s.transform is RectTransform) d.MakeRectTransform();
                    map[s.transform] = d.transform;
                    for (int i = 1; i < s.comps.Count; i++)
                    {
                        var sc = s.comps[i];
                        var dc = (Component)Activator.CreateInstance(sc.GetType(), true);
                        dc.go = d;
                        d.comps.Add(dc);
                        map[sc] = dc;
                    }
                }
            }
            finally { buildingTemplate = wasBuilding; }

            for (int i = 0; i < srcList.Count; i++)
            {
                var s = srcList[i]; var d = dstList[i];
                var st = s.transform; var dt = d.transform;
                dt.lp = st.lp; dt.lr = st.lr; dt.ls = st.ls;
                if (i > 0)
                {
                    var dp = (Transform)map[st.parentT];
                    dt.parentT = dp;
                    dp.children.Add(dt);
                }
                for (int k = 0; k < s.comps.Count; k++) CopyFields(s.comps[k], d.comps[k], map);
            }

            var root = dstList[0];
            root.nameField = srcRoot.nameField + "(Clone)";
            root.transform.lp = srcRoot.transform.position;
            root.transform.lr = srcRoot.transform.rotation;

            foreach (var d in dstList)
            {
                d.isTemplate = false;
                d.order = nextOrder++;
                objects.Add(d);
                foreach (var c in d.comps) if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            foreach (var d in dstList)
            {
                if (!d.activeInHierarchy) continue;
                foreach (var c in d.comps.ToArray())
                    if (c is MonoBehaviour mb && d.activeInHierarchy) Activate(mb);
            }
            return map[original];
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // Fields copied by Instantiate: for the game's classes what Unity serializes (public fields and
        // [SerializeField] ones); for this engine's own classes every field below Component/Behaviour.
        static FieldInfo[] CopyableFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var arr)) return arr;
            var list = new List<FieldInfo>();
            var engine = typeof(Object).Assembly;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t.Assembly == engine) { list.Add(f); continue; }
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            arr = list.ToArray();
            fieldCache[type] = arr;
            return arr;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabledField = sb.enabledField;
            foreach (var f in CopyableFields(src.GetType()))
                f.SetValue(dst, MapValue(f.GetValue(src), map));
        }

        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Events.UnityEvent ev: return ev.Copy(o => o is null ? null : map.TryGetValue(o, out var mo) ? mo : o);
                case Array a:
                    {
                        var b = (Array)a.Clone();
                        if (!a.GetType().GetElementType().IsValueType && a.Rank == 1)
                            for (int i = 0; i < b.Length; i++) b.SetValue(MapValue(a.GetValue(i), map), i);
                        return b;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var x in l) nl.Add(x is Object ? MapValue(x, map) : x);
                        return nl;
                    }
                // Any other value is returned as it is. A public or [SerializeField] field holding
                // a plain class instance, or a type Unity does not serialize such as a dictionary,
                // is therefore shared by original and clone. Unity deep-copies serializable
                // classes and leaves non-serialized fields at their initial values.
                default: return v;
            }
        }

        internal static void Clear()
        {
            foreach (var g in objects.ToArray())
                foreach (var c in g.comps.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Callbacks.Call(mb, "OnDestroy");
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.comps) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int kind; // 0 next frame, 1 scaled seconds, 2 realtime, 3 end of frame, 4 WWW, 5 coroutine
        internal double until;
        internal WWW www;
        internal Coroutine waitFor;
        internal long stepFrame;
        internal Coroutine() { }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float t; public WaitForSeconds(float seconds) { t = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { public WaitForEndOfFrame() { } }
    public class WaitForSecondsRealtime : YieldInstruction { internal float t; public WaitForSecondsRealtime(float time) { t = time; } }

    internal static class Coroutines
    {
        internal static List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (owner.go is null || !owner.go.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = e, method = method };
            co.stack.Push(e);
            all.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator e, string method)
        {
            foreach (var co in all)
                if (ReferenceEquals(co.owner, owner) && !co.done && ((e != null && co.root == e) || (method != null && co.method == method)))
                    co.done = true;
            all.RemoveAll(c => c.done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            bool any = false;
            foreach (var co in all) if (ReferenceEquals(co.owner, owner)) { co.done = true; any = true; }
            if (any) all.RemoveAll(c => c.done);
        }

        static void Step(Coroutine co)
        {
            co.stepFrame = Host.frameCount;
            while (true)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Host.Report(ex); co.done = true; return; }
                if (co.done) return; // stopped from inside
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; ResumeWaiters(co); return; }
                    continue;
                }
                co.www = null; co.waitFor = null;
                switch (top.Current)
                {
                    case null: co.kind = 0; return;
                    case WaitForSeconds w: co.kind = 1; co.until = Time.timeD + w.t; return;
                    case WaitForSecondsRealtime w: co.kind = 2; co.until = Time.unscaledD + w.t; return;
                    case WaitForEndOfFrame _: co.kind = 3; return;
                    case WWW w: co.kind = 4; co.www = w; return;
                    case Coroutine c: co.kind = 5; co.waitFor = c; return;
                    case IEnumerator inner: co.stack.Push(inner); continue;
                    default: co.kind = 0; return;
                }
            }
        }

        // A coroutine waiting on another one goes on as soon as that one ends.
        static void ResumeWaiters(Coroutine finished)
        {
            foreach (var w in all.ToArray())
                if (w.kind == 5 && ReferenceEquals(w.waitFor, finished) && Alive(w)) Step(w);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.kind)
            {
                case 0: return true;
                case 1: return Time.timeD >= co.until - 1e-7;
                case 2: return Time.unscaledD >= co.until - 1e-7;
                case 4: return co.www.isDone;
                case 5: return co.waitFor.done;
                default: return false;
            }
        }

        static bool Alive(Coroutine co) =>
            !co.done && !co.owner.destroyed && !(co.owner.go is null) && co.owner.go.activeInHierarchy;

        internal static void RunUpdates()
        {
            foreach (var co in all.ToArray())
            {
                if (!Alive(co)) { co.done = true; continue; }
                if (co.kind == 3 || co.stepFrame >= Host.frameCount || !Ready(co)) continue;
                Step(co);
            }
            all.RemoveAll(c => c.done);
        }

        internal static void RunEndOfFrame()
        {
            foreach (var co in all.FindAll(c => c.kind == 3 && !c.done))
            {
                if (!Alive(co)) { co.done = true; continue; }
                if (co.kind == 3) Step(co);
            }
            all.RemoveAll(c => c.done);
        }
    }
}
