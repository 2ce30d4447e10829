// Stand-in for Easy Save 2 (small working replacement): each tag is a file in ES2.Folder holding the value's type name and its JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public static class ES2
{
    private static string folder;

    // Default: Application.persistentDataPath when the engine stand-in has it, else ./save.
    public static string Folder
    {
        get
        {
            if (string.IsNullOrEmpty(folder))
            {
                System.Reflection.PropertyInfo p = typeof(UnityEngine.Application).GetProperty("persistentDataPath");
                string data = p == null ? null : p.GetValue(null) as string;
                folder = string.IsNullOrEmpty(data) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : data;
            }
            return folder;
        }
        set { folder = value; }
    }

    private static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SkipEngineObjects } }
    };

    // Engine objects (sprites, textures...) are references to assets, not data: they are not saved.
    private static void SkipEngineObjects(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object) return;
        for (int i = info.Properties.Count - 1; i >= 0; i--)
        {
            Type t = info.Properties[i].PropertyType;
            Type e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : t;
            if (typeof(UnityEngine.Object).IsAssignableFrom(t) || typeof(UnityEngine.Object).IsAssignableFrom(e))
                info.Properties.RemoveAt(i);
        }
    }

    private static string PathOf(string tag)
    {
        // A path with a tag, such as "data.txt?tag=score", is not split the way Easy Save 2 splits
        // it; the whole string is escaped into one file name, "data.txt%3Ftag%3Dscore.json".
        return Path.Combine(Folder, Uri.EscapeDataString(tag ?? string.Empty) + ".json");
    }

    public static bool Exists(string tag)
    {
        return File.Exists(PathOf(tag));
    }

    public static void Save<T>(T value, string tag)
    {
        Type type = value == null ? typeof(T) : value.GetType();
        Directory.CreateDirectory(Folder);
        // Easy Save 2 writes its own binary format, not JSON text.
        File.WriteAllText(PathOf(tag), type.AssemblyQualifiedName + "\n" + JsonSerializer.Serialize(value, type, options));
    }

    private static string[] Read(string tag)
    {
        if (!Exists(tag)) throw new FileNotFoundException("ES2: no data saved with tag '" + tag + "'", PathOf(tag));
        return File.ReadAllText(PathOf(tag)).Split('\n', 2);
    }

    public static T Load<T>(string tag)
    {
        return JsonSerializer.Deserialize<T>(Read(tag)[1], options);
    }

    public static T[] LoadArray<T>(string tag)
    {
        return JsonSerializer.Deserialize<T[]>(Read(tag)[1], options);
    }

    public static List<T> LoadList<T>(string tag)
    {
        return JsonSerializer.Deserialize<List<T>>(Read(tag)[1], options);
    }

    // Hands back an object of the type that was saved.
    public static object LoadObject(string tag)
    {
        string[] parts = Read(tag);
        return JsonSerializer.Deserialize(parts[1], Type.GetType(parts[0], true), options);
    }

    public static void DeleteDefaultFolder()
    {
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
    }
}
