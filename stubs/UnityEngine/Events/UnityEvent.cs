// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T0>: persistent calls (wired by a scene or a prefab) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    // A call wired in the editor: a method by name on the target, with an optional argument
    // (text parsed to the method's parameter type, or an Object for an Object parameter).
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public string argument;
        public Object objectArgument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        // Serialized, so Instantiate copies it and points the targets at the copies.
        public List<PersistentCall> persistent = new List<PersistentCall>();

        // Calls each persistent call in order; a one-argument event passes its own argument
        // to a one-parameter method when the call has no argument of its own.
        protected void InvokePersistent(bool hasDynamic, object dynamicArg)
        {
            foreach (var call in persistent.ToArray())
            {
                if (call == null || call.target == null || string.IsNullOrEmpty(call.method)) continue;
                bool wantsArg = call.argument != null || call.objectArgument != null || hasDynamic;
                var go = call.target as GameObject;
                var receivers = new List<object>();
                if (go == null || FindMethod(typeof(GameObject), call.method, wantsArg) != null) receivers.Add(call.target);
                else receivers.AddRange(go.GetComponents<MonoBehaviour>());
                foreach (var r in receivers)
                {
                    var m = FindMethod(r.GetType(), call.method, wantsArg);
                    if (m == null) continue;
                    var ps = m.GetParameters();
                    object[] args = null;
                    if (ps.Length == 1) args = new[] { Argument(call, ps[0].ParameterType, hasDynamic, dynamicArg) };
                    try { m.Invoke(r, args); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
            }
        }

        static MethodInfo FindMethod(Type t, string name, bool wantsArg)
        {
            MethodInfo best = null;
            for (; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n > 1) continue;
                    if (n == (wantsArg ? 1 : 0)) return m;
                    if (best == null) best = m;
                }
            return best;
        }

        static object Argument(PersistentCall call, Type type, bool hasDynamic, object dynamicArg)
        {
            if (typeof(Object).IsAssignableFrom(type)) return call.objectArgument != null ? call.objectArgument : (hasDynamic ? dynamicArg : null);
            if (call.argument == null)
            {
                if (hasDynamic && (dynamicArg == null || type.IsInstanceOfType(dynamicArg))) return dynamicArg;
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string)) return call.argument;
            if (type.IsEnum) return Enum.Parse(type, call.argument, true);
            return Convert.ChangeType(call.argument, type, CultureInfo.InvariantCulture);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }

        public void Invoke()
        {
            InvokePersistent(false, null);
            foreach (var c in calls.ToArray()) c();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(true, arg0);
            foreach (var c in calls.ToArray()) c(arg0);
        }
    }
}
