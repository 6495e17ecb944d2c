// Stand-in for the Unity engine (UnityEngine): JsonUtility, JSON over an object's public fields (System.Text.Json
// here). Bad JSON throws ArgumentException, as in Unity; members missing from the JSON keep their defaults.
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions compact = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
        };

        static readonly JsonSerializerOptions pretty = new JsonSerializerOptions(compact) { WriteIndented = true, IndentSize = 4 };

        // Unity serializes fields only: no properties, nothing static, readonly or [NonSerialized].
        static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
                if (info.Properties[i].AttributeProvider is not FieldInfo f || f.IsStatic || f.IsInitOnly || f.IsNotSerialized)
                    info.Properties.RemoveAt(i);
        }

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : compact);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            object obj = Parse(() => JsonSerializer.Deserialize(json ?? "", type, compact));
            if (obj != null) Serialized.Normalize(obj);
            return obj;
        }

        static object Parse(Func<object> read)
        {
            try { return read(); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }
}
