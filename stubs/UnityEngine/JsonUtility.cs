// This project's own stand-in for UnityEngine.JsonUtility (not Unity's code), on Newtonsoft.Json with
// Unity's rules: fields only (public or [SerializeField], not [NonSerialized]), no properties, and
// engine objects written as their instance ID.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static partial class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var fields = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                            && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
                return fields;
            }
            protected override JsonContract CreateContract(Type objectType)
            {
                var contract = base.CreateContract(objectType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, _) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, _) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                var type = p.PropertyType;
                if (typeof(Object).IsAssignableFrom(type)) p.Converter = new ObjectReference();
                var element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
                if (element != null && typeof(Object).IsAssignableFrom(element)) p.ItemConverter = new ObjectReference();
                return p;
            }
        }

        class ObjectReference : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value is Object o ? o.GetInstanceID() : 0);
                writer.WriteEndObject();
            }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var token = JToken.Load(reader);
                int id = token.Type == JTokenType.Object ? token.Value<int?>("instanceID") ?? 0 : 0;
                return id == 0 ? null : EngineHost.LiveObjects().FirstOrDefault(o => o.GetInstanceID() == id);
            }
        }

        static JsonSerializerSettings Settings(bool pretty) => new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            Formatting = pretty ? Formatting.Indented : Formatting.None,
            ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            // Unity also throws an ArgumentException when obj is an engine object that is neither
            // a MonoBehaviour nor a ScriptableObject; this stub has no such check and passes any
            // object on to Newtonsoft.
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, Settings(prettyPrint));
        }
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            // Unity also throws an ArgumentException for a null type or an abstract type before
            // reading anything; this stub checks only for engine object types, so those cases
            // reach Newtonsoft.
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonConvert.DeserializeObject(json, type, Settings(false));
        }
    }
}

namespace UnityEngine
{
    /// <summary>Called before a value is written and after it is read (JsonUtility calls it).</summary>
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
