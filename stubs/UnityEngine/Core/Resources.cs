// Stand-in for UnityEngine.Resources: Load reads a prefab from Resources/<name>.json beside the program (a GameObject tree:
// names, components by type name, field values, references to objects inside the file) and keeps it as an asset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            Object found;
            // A cached prefab asked for as a component type gives null here. Unity, like the first
            // load below, returns that component of the prefab root.
            if (loaded.TryGetValue(path, out found) && found) return type.IsInstanceOfType(found) ? found : null;
            string file = Path.Combine(folder, path + ".json");
            if (!File.Exists(file)) return null;
            GameObject root;
            using (Host.Assets())
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                var sets = new List<Action>();
                root = Make(doc.RootElement, null, sets);
                foreach (var set in sets) set();
            }
            loaded[path] = root;
            return type.IsInstanceOfType(root) ? root : (Object)root.GetComponent(type);
        }

        static GameObject Make(JsonElement e, Transform parent, List<Action> sets)
        {
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject");
            if (parent != null) go.transform.SetParentRaw(parent);
            if (e.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out var layer)) go.layer = layer.GetInt32();
            if (e.TryGetProperty("active", out var active)) go.activeSelfValue = active.GetBoolean();
            if (e.TryGetProperty("position", out var pos)) go.transform.localPosition = (Vector3)Value(pos, typeof(Vector3), go);
            if (e.TryGetProperty("components", out var comps))
                foreach (var ce in comps.EnumerateArray())
                {
                    var type = FindType(ce.GetProperty("type").GetString());
                    var c = go.GetComponent(type) is Transform ? go.transform : go.AddComponentRaw(type);
                    var data = ce;
                    sets.Add(() => Fill(c, data, go));
                }
            if (e.TryGetProperty("children", out var children))
                foreach (var ch in children.EnumerateArray()) Make(ch, go.transform, sets);
            return go;
        }

        internal static Type FindType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name) ?? asm.GetType("UnityEngine.UI." + name);
                if (t != null) return t;
            }
            throw new ArgumentException("No type named " + name);
        }

        static void Fill(object target, JsonElement data, GameObject self)
        {
            var type = target.GetType();
            foreach (var p in data.EnumerateObject())
            {
                if (p.Name == "type" && target is Component) continue;
                var f = Object.FieldsOf(type).FirstOrDefault(x => x.Name == p.Name);
                if (f != null) { f.SetValue(target, Value(p.Value, f.FieldType, self)); continue; }
                var prop = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
                if (prop == null) throw new ArgumentException(type.Name + " has no member " + p.Name);
                prop.SetValue(target, Value(p.Value, prop.PropertyType, self));
            }
        }

        static object Value(JsonElement v, Type type, GameObject self)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            if (type.IsPrimitive) return Convert.ChangeType(v.GetDouble(), type);
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color) || type == typeof(Quaternion))
            {
                var n = v.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray();
                if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
                if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (!v.TryGetProperty("ref", out var path))
                    return typeof(Object) == type ? null : Activator.CreateInstance(type, true);
                var root = self.transform.root;
                var t = path.GetString() == "" ? root : root.Find(path.GetString());
                if (t == null) throw new ArgumentException("No object " + path.GetString() + " in the prefab");
                if (v.TryGetProperty("type", out var named)) return t.gameObject.GetComponent(FindType(named.GetString()));
                if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
                return t.gameObject.GetComponent(type);
            }
            if (type.IsArray)
            {
                var items = v.EnumerateArray().Select(x => Value(x, type.GetElementType(), self)).ToArray();
                var a = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
                return a;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var x in v.EnumerateArray()) list.Add(Value(x, type.GetGenericArguments()[0], self));
                return list;
            }
            var obj = Activator.CreateInstance(type, true);
            Fill(obj, v, self);
            return obj;
        }
    }
}
