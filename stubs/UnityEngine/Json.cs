// Stand-in for Unity's JsonUtility, handed on to Newtonsoft.Json: public and [SerializeField] fields
// (base classes' private ones too), nested [Serializable] classes, arrays and lists; a Sprite is
// written as its name and read back as the blank sprite of that name.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new SpriteConverter() },
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            return JsonConvert.SerializeObject(obj, Formatting.None, Settings);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        /// <summary>
        /// Fills the fields named in the JSON on an existing object (a ScriptableObject or a
        /// MonoBehaviour too); the others keep their values.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }

        /// <summary>
        /// Serialized fields only, no properties; of Unity objects only sprites (by name).
        /// </summary>
        private sealed class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                foreach (var field in SerializedFields.Of(objectType, false))
                {
                    var type = field.FieldType.IsArray ? field.FieldType.GetElementType()
                        : SerializedFields.IsList(field.FieldType) ? field.FieldType.GetGenericArguments()[0]
                        : field.FieldType;
                    if (!typeof(Object).IsAssignableFrom(type) || type == typeof(Sprite))
                    {
                        members.Add(field);
                    }
                }

                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        private sealed class SpriteConverter : JsonConverter<Sprite>
        {
            public override void WriteJson(JsonWriter writer, Sprite value, JsonSerializer serializer)
            {
                writer.WriteValue(value ? value.name : null);
            }

            public override Sprite ReadJson(JsonReader reader, Type objectType, Sprite existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                return reader.Value is string name && name.Length > 0 ? Resources.Load<Sprite>(name) : null;
            }
        }
    }
}
