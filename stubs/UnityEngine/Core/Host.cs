// The host's part of the engine stand-in (not Unity API): the registry of objects, the frame loop that calls the
// scripts' messages, coroutines, Invoke timers and deferred destroys, and the calls a test or the start uses to run it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> routines = new List<Coroutine>();
        static List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static int building;
        static List<GameObject> loading;
        static float fixedTime;
        /// <summary>
        /// Exceptions thrown by scripts and coroutines are collected here as well as logged,
        /// whereas Unity only logs them and carries on.
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        internal static event Action Updating;
        internal static event Action Resetting;

        class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

        // ---- the host's calls ----
        const float frameTime = 0.02f;
        public static bool quit;

        /// <summary>
        /// Each frame gets a fixed step of 0.02 seconds rather than the measured real time between
        /// frames that Unity uses.
        /// </summary>
        public static void Frames(int count) { for (int i = 0; i < count && !quit; i++) Frame(); }
        public static void Seconds(float seconds) { Frames((int)System.Math.Ceiling(seconds / frameTime - 0.001f)); }

        // Objects made inside are prefabs and other assets: outside any scene, never awake.
        public static IDisposable Assets() { building++; return new Scope(() => building--); }

        // Makes objects as a scene holds them: their fields are set inside, then they wake (Awake, OnEnable) together.
        public static void Build(Action make)
        {
            var outer = loading;
            loading = new List<GameObject>();
            try { make(); }
            finally
            {
                var made = loading;
                loading = outer;
                foreach (var go in made.Where(g => g.transform.parent == null || !made.Contains(g.transform.parent.gameObject)).ToList())
                    Enter(go);
            }
        }

        // Input for the next frame: a key or mouse button pressed for one frame, a mouse button held or let go; an axis; the pointer.
        public static void Press(KeyCode key) { Input.Set(key, true, true); }
        public static void Mouse(int button, bool pressed) { Input.Set(KeyCode.Mouse0 + button, pressed, false); }
        public static void Click(Vector3 screenPosition) { Input.mousePosition = screenPosition; Input.Set(KeyCode.Mouse0, true, true); }
        public static void MouseAt(Vector3 screenPosition) { Input.mousePosition = screenPosition; }
        public static void Axis(string name, float value) { Input.SetAxis(name, value); }

        // Scenes: the build list (names by index), what a scene holds (made when it loads), and a load done at once.
        public static void BuildList(params string[] names) { SceneManagement.SceneManager.buildList = names; }
        public static void Scene(string name, Action make) { SceneManagement.SceneManager.builders[name] = make; }
        public static void Open(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            SceneManagement.SceneManager.LoadPending();
        }

        // Raises a message as the engine would (OnTriggerEnter, OnCollisionEnter, a button click...).
        public static bool Send(GameObject target, string message, object value = null) { return Message(target, message, value); }

        public static void Reset()
        {
            // Objects are only marked destroyed and dropped, with no OnDisable or OnDestroy calls,
            // whereas Unity calls both on the scripts of a scene it unloads.
            foreach (var go in objects.ToList()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); Errors.Clear();
            loading = null; building = 0; quit = false; fixedTime = 0;
            Time.ResetClock();
            Input.ResetInput();
            SceneManagement.SceneManager.ResetScenes();
            if (Resetting != null) Resetting();
        }

        sealed class Scope : IDisposable
        {
            Action end;
            public Scope(Action end) { this.end = end; }
            public void Dispose() { if (end != null) end(); end = null; }
        }

        // ---- registry ----
        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (loading != null && building == 0) loading.Add(go);
        }
        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset).ToList();
        }
        internal static List<GameObject> SceneRoots() { return SceneObjects().Where(g => g.transform.parent == null).ToList(); }
        static bool Waking(GameObject go) { return loading != null && loading.Contains(go.transform.root.gameObject); }

        static IEnumerable<GameObject> ActiveTree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    foreach (var g in ActiveTree(child.gameObject)) yield return g;
        }

        internal static void Enter(GameObject go)
        {
            if (!go.activeInHierarchy || Waking(go)) return;
            foreach (var g in ActiveTree(go).ToList())
                foreach (var c in g.components.ToList()) Wake(c);
        }
        internal static void Wake(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.destroyed || !c.gameObject.activeInHierarchy || Waking(c.gameObject)) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabledValue && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable"); }
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (var g in ActiveTree(go).ToList())
                foreach (var c in g.components.ToList())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    StopRoutines(mb, r => true);
                    if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                }
        }
        internal static void Enable(Behaviour b) { Wake(b); }
        internal static void Disable(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb != null && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (doomed.Any(p => ReferenceEquals(p.Key, obj))) return;
            doomed.Add(new KeyValuePair<Object, float>(obj, delay <= 0 ? -1f : Time.time + delay));
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (var g in go.Descend(true).Reverse().ToList())
                {
                    foreach (var c in g.components.ToList()) EndComponent(c);
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.SetParentRaw(null);
                objects.RemoveAll(g => g.destroyed);
                return;
            }
            var comp = obj as Component;
            if (comp != null)
            {
                // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses
                // with an error saying that Destroy must be called on the game object instead.
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                var mb = comp as MonoBehaviour;
                if (mb != null) { StopRoutines(mb, r => true); if (mb.live) { mb.live = false; Call(mb, "OnDisable"); } }
                EndComponent(comp);
                comp.gameObject.RemoveComponent(comp);
                return;
            }
            obj.destroyed = true;
        }
        static void EndComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                invokes.RemoveAll(i => i.owner == mb);
                StopRoutines(mb, r => true);
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            return Methods(type, name).FirstOrDefault(m => Fits(m, arg));
        }
        static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            string key = type.AssemblyQualifiedName + ":" + name;
            if (!methods.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
                methods[key] = found = list.ToArray();
            }
            return found;
        }
        static bool Fits(MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) return true;
            if (arg == null) return !ps[0].ParameterType.IsValueType || ps[0].IsOptional;
            return ps[0].ParameterType.IsInstanceOfType(arg);
        }
        static object Invoke(object target, MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            try
            {
                object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].IsOptional ? ps[0].DefaultValue : null) };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }
        static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        // Calls a message on one script; starts the coroutine when it returns one.
        static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = FindMethod(mb.GetType(), name, arg);
            if (m == null) return false;
            var result = Invoke(mb, m, arg);
            // Any message that returns an IEnumerator, Awake and Update included, is run as a
            // coroutine here, whereas Unity reports an error when Awake or Update is written as a
            // coroutine.
            if (result is IEnumerator && !mb.destroyed) StartRoutine(mb, (IEnumerator)result, name);
            return true;
        }
        internal static bool Message(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (var c in go.components.ToList())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                any |= Call(mb, name, arg);
            }
            return any;
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = name };
            co.stack.Push(routine);
            routines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in routines.Where(c => c.owner == owner && which(c)).ToList()) { co.done = true; routines.Remove(co); }
        }
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); moved = false; co.stack.Clear(); }
                if (co.done) return;
                if (!moved)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; routines.Remove(co); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator && !(current is CustomYieldInstruction)) { co.stack.Push((IEnumerator)current); continue; }
                co.wait = current;
                co.frame = Time.frameCount;
                if (current is WaitForSeconds) co.until = Time.time + ((WaitForSeconds)current).seconds;
                return;
            }
        }
        static bool Ready(Coroutine co, string phase)
        {
            if (co.frame >= Time.frameCount && phase != "end") return false;
            var w = co.wait;
            if (w is WaitForEndOfFrame) return phase == "end";
            if (w is WaitForFixedUpdate) return phase == "fixed";
            if (phase != "update") return false;
            if (w is WaitForSeconds) return Time.time >= co.until;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is Coroutine) return ((Coroutine)w).done;
            return true;
        }
        static void Resume(string phase)
        {
            foreach (var co in routines.ToList())
                if (!co.done && co.owner.gameObject.activeInHierarchy && Ready(co, phase)) Step(co);
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == owner && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.time < inv.due) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                if (!Call(inv.owner, inv.method)) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        // ---- the frame ----
        static List<MonoBehaviour> Scripts(Func<MonoBehaviour, bool> which)
        {
            // Scripts that share an execution order run in the order of their id here, whereas
            // Unity guarantees no order between them.
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(mb => !mb.destroyed && mb.live && which(mb))
                .OrderBy(mb => Order(mb.GetType())).ThenBy(mb => mb.id).ToList();
        }
        static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
        static int Order(Type t)
        {
            int o;
            if (!orders.TryGetValue(t, out o))
            {
                var a = (DefaultExecutionOrder)Attribute.GetCustomAttribute(t, typeof(DefaultExecutionOrder), true);
                orders[t] = o = a == null ? 0 : a.order;
            }
            return o;
        }
        static void Each(List<MonoBehaviour> list, string message)
        {
            foreach (var mb in list) if (!mb.destroyed && mb.live && mb.gameObject.activeInHierarchy) Call(mb, message);
        }
        static void Engine(bool fixedStep)
        {
            foreach (var c in objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).ToList())
            {
                if (c.destroyed || c is MonoBehaviour || c is Behaviour && !((Behaviour)c).enabledValue) continue;
                try { if (fixedStep) c.EngineFixedUpdate(); else c.EngineUpdate(); }
                catch (Exception e) { Report(e); }
            }
        }

        static void Frame()
        {
            Time.BeginFrame(frameTime);
            Input.BeginFrame();
            foreach (var mb in Scripts(mb => !mb.started)) { if (mb.live && !mb.started) { mb.started = true; Call(mb, "Start"); } }
            fixedTime += Time.deltaTime;
            while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Engine(true);
                Each(Scripts(mb => mb.started), "FixedUpdate");
                Time.inFixedStep = false;
                Resume("fixed");
            }
            if (Time.timeScale <= 0) fixedTime = 0;
            Each(Scripts(mb => mb.started), "Update");
            RunInvokes();
            Resume("update");
            Engine(false);
            if (Updating != null) Updating();
            Each(Scripts(mb => mb.started), "LateUpdate");
            Resume("end");
            foreach (var d in doomed.ToList())
                if (d.Value < 0 || Time.time >= d.Value) { doomed.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }
    }
}
