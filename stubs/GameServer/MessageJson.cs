// Stand-in for the game server: maps protobuf messages to and from JSON through their public properties.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Google.Protobuf.Collections;

namespace GameServer
{
    public static class MessageJson
    {
        private static readonly JsonWriterOptions WriterOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// Sets the object's properties from a JSON object: nested messages from objects, RepeatedField from arrays.
        /// </summary>
        public static void Fill(object target, JsonElement data)
        {
            if (data.ValueKind != JsonValueKind.Object)
            {
                throw new FormatException($"{target.GetType().Name}: expected a JSON object, got {data.ValueKind}");
            }
            foreach (JsonProperty field in data.EnumerateObject())
            {
                PropertyInfo property = target.GetType().GetProperty(field.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    throw new FormatException($"{target.GetType().Name} has no field {field.Name}");
                }
                Type type = property.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(RepeatedField<>))
                {
                    object list = property.GetValue(target);
                    if (list == null)
                    {
                        list = Activator.CreateInstance(type);
                        property.SetValue(target, list);
                    }
                    MethodInfo add = type.GetMethod("Add");
                    foreach (JsonElement item in field.Value.EnumerateArray())
                    {
                        add.Invoke(list, new[] { Convert(item, type.GetGenericArguments()[0]) });
                    }
                }
                else
                {
                    property.SetValue(target, Convert(field.Value, type));
                }
            }
        }

        public static string ToJson(object message)
        {
            using MemoryStream buffer = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(buffer, WriterOptions))
            {
                Write(writer, message);
            }
            return Encoding.UTF8.GetString(buffer.ToArray());
        }

        private static object Convert(JsonElement value, Type type)
        {
            if (value.ValueKind == JsonValueKind.Null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }
            if (type == typeof(float))
            {
                return (float)value.GetDouble();
            }
            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType(value.GetInt64(), type, CultureInfo.InvariantCulture);
            }
            object nested = Activator.CreateInstance(type);
            Fill(nested, value);
            return nested;
        }

        private static void Write(Utf8JsonWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.WriteNullValue();
                    break;
                case string text:
                    writer.WriteStringValue(text);
                    break;
                case bool flag:
                    writer.WriteBooleanValue(flag);
                    break;
                case float single:
                    writer.WriteNumberValue(single);
                    break;
                case IConvertible when value.GetType().IsPrimitive:
                    writer.WriteNumberValue(System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    break;
                case IEnumerable items:
                    writer.WriteStartArray();
                    foreach (object item in items)
                    {
                        Write(writer, item);
                    }
                    writer.WriteEndArray();
                    break;
                default:
                    writer.WriteStartObject();
                    foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (property.CanRead && property.GetIndexParameters().Length == 0)
                        {
                            writer.WritePropertyName(property.Name);
                            Write(writer, property.GetValue(value));
                        }
                    }
                    writer.WriteEndObject();
                    break;
            }
        }
    }
}
