// Stand-in for UnityEngine.Object: names, Unity's null rule (a destroyed object == null), Instantiate (deep copy of a
// GameObject tree and its components' serialized fields, inner references pointing at the copies), Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }
        /// <summary>
        /// This stub uses the short type name, giving "Cube (GameObject)", while Unity prints the
        /// full name with its namespace, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { var o = other as Object; if (other != null && o == null) return false; return CompareBaseObjects(this, o); }
        public override int GetHashCode() { return id; }

        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        static bool CompareBaseObjects(Object a, Object b)
        {
            bool aAlive = IsAlive(a), bAlive = IsAlive(b);
            if (!aAlive && !bAlive) return true;
            if (!aAlive || !bAlive) return false;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) { return CompareBaseObjects(a, b); }
        public static bool operator !=(Object a, Object b) { return !CompareBaseObjects(a, b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        { return (T)Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        { return (T)Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        { return (T)Clone(original, parent, true, position, rotation); }
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        { return Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null)
            {
                // This stub copies an object that is neither a GameObject nor a component
                // shallowly, so its lists and nested serializable objects stay shared with the
                // original, while Unity copies them through serialization.
                Object copy = (Object)original.MemberwiseClone();
                copy.id = ++nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CopyTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            if (parent != null) clone.transform.SetParent(parent, false);
            if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
            else if (parent != null && worldStays)
            {
                clone.transform.position = source.transform.position;
                clone.transform.rotation = source.transform.rotation;
            }
            Host.Enter(clone);
            return original is GameObject ? (Object)clone : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            if (source.transform is RectTransform) copy.UseRectTransform();
            map[source] = copy;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelf;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            if (st is RectTransform) ((RectTransform)ct).CopyRect((RectTransform)st);
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var nc = copy.AddComponentRaw(c.GetType());
                map[c] = nc;
            }
            foreach (Transform child in st.children.ToList())
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.SetParentRaw(ct);
            }
            return copy;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        internal static IEnumerable<FieldInfo> FieldsOf(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // As the engine's serializer does for a new script: serialized fields left null get an empty string, array or list,
        // or a new instance of their [Serializable] class.
        internal static void InitSerialized(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in FieldsOf(target.GetType()))
            {
                if (!IsSerialized(f) || f.GetValue(target) != null || f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                    && t.IsDefined(typeof(SerializableAttribute)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var v = Activator.CreateInstance(t);
                    f.SetValue(target, v);
                    InitSerialized(v, depth + 1);
                }
            }
        }

        // Copies the serialized fields (and the engine components' own state) from one component to its copy.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            foreach (var f in FieldsOf(from.GetType()))
            {
                if (f.DeclaringType == typeof(Object) || f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Behaviour)
                    || f.DeclaringType == typeof(MonoBehaviour)) continue;
                if (!engine && !IsSerialized(f)) continue;
                if (f.IsStatic || f.IsLiteral || f.IsInitOnly && !engine) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, engine && !IsSerialized(f)));
            }
            if (from is Behaviour) ((Behaviour)to).enabledValue = ((Behaviour)from).enabledValue;
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool shallow)
        {
            if (v == null) return null;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && t.Assembly != typeof(Object).Assembly && !t.IsGenericType) return v;
            if (v is Delegate) return shallow ? v : null;
            if (t.IsValueType) return v;
            if (v is Array)
            {
                var a = (Array)v;
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, shallow), i);
                return na;
            }
            if (v is IList && t.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(t);
                if (typeof(Delegate).IsAssignableFrom(t.GetGenericArguments()[0])) return list;
                foreach (var e in (IList)v) list.Add(CopyValue(e, map, shallow));
                return list;
            }
            // This stub shares a dictionary, or an instance of a class without [Serializable],
            // with the original; Unity serializes neither, so in Unity the clone keeps its own
            // field-initializer value instead.
            if (shallow || !t.IsDefined(typeof(SerializableAttribute)) || v is IDictionary) return v;
            if (map.TryGetValue(v, out mapped)) return mapped;
            object copy = Activator.CreateInstance(t, true);
            map[v] = copy;
            foreach (var f in FieldsOf(t))
                if (IsSerialized(f) || t.Assembly == typeof(Object).Assembly && !f.IsStatic && !f.IsLiteral)
                    f.SetValue(copy, CopyValue(f.GetValue(v), map, false));
            return copy;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            Host.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// This stub ignores allowDestroyingAssets and destroys an asset like any other object,
        /// while Unity refuses to destroy assets unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsAlive(obj)) return;
            Host.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            // For a child object this stub marks its root, while Unity accepts only root
            // GameObjects (or their components) and logs a warning for a child.
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Host.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
