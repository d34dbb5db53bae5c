/*
 * Wraps Newtonsoft.Json with one fixed settings object chosen at construction, using either
 * default member names or snake_case names when useSnakeCase is set. Serialize, Deserialize and
 * DeserializeToDictionary all share those settings, so JSON written by one instance reads back
 * under the same naming.
 */
namespace DeepL.Utilities.Json
{
    using System.Collections.Generic;
    using Newtonsoft.Json.Serialization;

    public class JsonConvert
    {
        #region Fields

        private readonly Newtonsoft.Json.JsonSerializerSettings jsonSerializerSettings;
        private readonly bool useSnakeCase;

        #endregion

        #region Construction and destruction

        public JsonConvert(bool useSnakeCase = false)
        {
            this.useSnakeCase = useSnakeCase;
            var resolver = CreateResolver();

            jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
            {
                ContractResolver = resolver
            };
        }

        #endregion

        private DefaultContractResolver CreateResolver()
        {
            if (!useSnakeCase)
            {
                return new DefaultContractResolver();
            }

            // With snake case, a property UserId is written as user_id, while names set
            // explicitly, for example through JsonProperty, are kept as given.
            return new DefaultContractResolver
            {
                //without OverrideSpecifiedNames=false setting of camel/snake case become totally broken
                NamingStrategy = new SnakeCaseNamingStrategy { OverrideSpecifiedNames = false }
            };
        }

        public T Deserialize<T>(string json) where T : class => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, jsonSerializerSettings);

        /// <summary>
        /// A JSON null deserializes to null, which is replaced with an empty dictionary.
        /// </summary>
        public Dictionary<string, object> DeserializeToDictionary(string json) =>
            Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(json, jsonSerializerSettings) ??
            new Dictionary<string, object>();

        public string Serialize(object item) => Newtonsoft.Json.JsonConvert.SerializeObject(item, jsonSerializerSettings);
    }
}
