/*
 * Unit tests for the JsonConvert wrapper, the single-or-array converter, and the list and array
 * wrappers that compare by content. The alias makes JsonConvert refer to the wrapper rather than
 * Newtonsoft's static class of the same name.
 */
namespace DeepL.Utilities.Tests
{
    using System.Collections.Generic;
    using Json.NewtonsoftConverters;
    using Newtonsoft.Json;
    using Xunit;
    using JsonConvert = Json.JsonConvert;

    public class JsonTests
    {
        public sealed class Message
        {
            public string SourceText { get; set; }

            /// <summary>
            /// Lets the JSON field hold either one number or an array; both read back as a list.
            /// </summary>
            [JsonConverter(typeof(SingleOrArrayConverter<int>))]
            public List<int> Ids { get; set; }
        }

        [Fact]
        public void RoundTripsWithAndWithoutSnakeCase()
        {
            var message = new Message { SourceText = "Hallo", Ids = new List<int> { 1, 2 } };

            var snake = new JsonConvert(useSnakeCase: true).Serialize(message);
            var plain = new JsonConvert().Serialize(message);

            // With snake case, SourceText becomes source_text and Ids becomes ids; without it, the
            // C# names are kept.
            Assert.Equal("{\"source_text\":\"Hallo\",\"ids\":[1,2]}", snake);
            Assert.Equal("{\"SourceText\":\"Hallo\",\"Ids\":[1,2]}", plain);
            Assert.Equal(new[] { 1, 2 }, new JsonConvert(useSnakeCase: true).Deserialize<Message>(snake).Ids);
            Assert.Equal("Hallo", new JsonConvert().Deserialize<Message>(plain).SourceText);
        }

        [Fact]
        public void SingleValueAndArrayBothReadAsList()
        {
            var converter = new JsonConvert(useSnakeCase: true);

            // A bare 7 is read as a one-item list.
            Assert.Equal(new[] { 7 }, converter.Deserialize<Message>("{\"ids\":7}").Ids);
            Assert.Equal(new[] { 7, 8 }, converter.Deserialize<Message>("{\"ids\":[7,8]}").Ids);
        }

        [Fact]
        public void DeserializesToDictionaryAndNullToEmpty()
        {
            var converter = new JsonConvert();

            Assert.Equal("b", converter.DeserializeToDictionary("{\"a\":\"b\"}")["a"]);
            // A JSON null yields an empty dictionary rather than null.
            Assert.Empty(converter.DeserializeToDictionary("null"));
        }

        [Fact]
        public void StructuralWrappersCompareByContent()
        {
            // Both wrappers are assigned from plain collections through implicit conversions.
            StructuralEqualsSerializableList<int> list = new List<int> { 1, 2 };
            StructuralEqualsSerializableArray<int> array = new[] { 1, 2 };

            Assert.Equal(list, (StructuralEqualsSerializableList<int>)new List<int> { 1, 2 });
            // Equality follows element order, so [2,1] differs from [1,2]; equal contents must
            // also hash alike for the HashSet lookups below.
            Assert.NotEqual(list, (StructuralEqualsSerializableList<int>)new List<int> { 2, 1 });
            Assert.Equal(array, (StructuralEqualsSerializableArray<int>)new[] { 1, 2 });
            Assert.NotEqual(array, (StructuralEqualsSerializableArray<int>)new[] { 1 });
            Assert.Contains(new List<int> { 1, 2 }, new HashSet<StructuralEqualsSerializableList<int>> { list });
            Assert.Contains(new[] { 1, 2 }, new HashSet<StructuralEqualsSerializableArray<int>> { array });
            // The serialized form is an object whose Value property holds the elements.
            Assert.Equal(array, new JsonConvert().Deserialize<StructuralEqualsSerializableArray<int>>("{\"Value\":[1,2]}"));
        }

        [Fact]
        public void StructuralWrappersRefuseJsonWithoutValue()
        {
            // An object without Value is refused with JsonSerializationException instead of
            // producing an empty wrapper.
            Assert.Throws<JsonSerializationException>(() => new JsonConvert().Deserialize<StructuralEqualsSerializableList<int>>("{}"));
            Assert.Throws<JsonSerializationException>(() => new JsonConvert().Deserialize<StructuralEqualsSerializableArray<int>>("{}"));
        }
    }
}
