// Stand-in for IxneLio.Core (not served by any registry): typed ids and their JSON converter.
using IxneLio.Core.Domain;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxneLio.Core.Domain
{
    public abstract class TypedIdValueBase<T>(T value)
    {
        public T Value { get; } = value;

        public override string? ToString() => Value?.ToString();
    }
}

namespace IxneLio.Core.Serialization.NewtonsoftJson
{
    public class TypedIdValueBaseConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType.IsSubclassOf(typeof(TypedIdValueBase<T>));

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            return token.Type == JTokenType.Null ? null : Activator.CreateInstance(objectType, token.ToObject<T>());
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer) =>
            serializer.Serialize(writer, ((TypedIdValueBase<T>)value!).Value);
    }
}
