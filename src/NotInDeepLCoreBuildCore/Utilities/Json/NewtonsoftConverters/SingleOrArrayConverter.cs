namespace DeepL.Utilities.Json.NewtonsoftConverters
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// It will return a list of whatever the T
    /// object type is. If the incoming node is a
    /// JSON array, then this converter will return
    /// the full list of entities. However, if it's
    /// a single node, it will be marked as the only
    /// child.
    /// </summary>
    public class SingleOrArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Applies only to exactly List<T>, not to other collection types.
            return objectType == typeof(List<T>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            // Arrays deserialize as they are. Any other token becomes a one-element list.
            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }

            var list = new List<T>();
            var additionalObject = token.ToObject<T>();
            // A token that maps to null throws instead of producing a list with a null entry.
            if (additionalObject == null)
            {
                throw new ArgumentNullException();
            }

            list.Add(additionalObject);
            return list;
        }

        /// <summary>
        /// Read-only converter: Json.NET writes List&lt;T&gt; itself, so WriteJson is not reached.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
