namespace DeepL.Utilities
{
    using System;
    using System.Collections;
    using JetBrains.Annotations;
    using Newtonsoft.Json;

    /// <summary>
    ///     A light array wrapper that exposes a Value property containing an array.
    ///     It's purpose is to compare two array instances not on reference
    ///     but structurally.
    /// </summary>
    /// <typeparam name="T">
    ///     The type of the inner array.
    /// </typeparam>
    /// <remarks>Can be serialized for Json.NET (www.newtonsoft.com/json).</remarks>
    [JsonObject(MemberSerialization.OptIn)]
    public sealed class StructuralEqualsSerializableArray<T> : IEquatable<StructuralEqualsSerializableArray<T>>
    {
        /// <summary>
        /// Only Value is serialized. Required.Always makes a missing or null Value fail
        /// deserialization.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public T[] Value { get; [UsedImplicitly] set; }

        public override bool Equals(object obj)
        {
            //check for null and compare run-time types.
            return obj is StructuralEqualsSerializableArray<T> arg && Equals(arg);
        }

        public override int GetHashCode()
        {
            // Hashes element by element, so arrays with equal contents get equal hashes.
            return StructuralComparisons.StructuralEqualityComparer.GetHashCode(Value);
        }

        public bool Equals(StructuralEqualsSerializableArray<T> other)
        {
            // Two null Values compare equal.
            return StructuralComparisons.StructuralEqualityComparer.Equals(Value, other.Value);
        }

        /// <summary>
        /// Wraps without copying. Later element changes alter equality and hash.
        /// </summary>
        public static implicit operator StructuralEqualsSerializableArray<T>(T[] array)
        {
            return new StructuralEqualsSerializableArray<T>
            {
                Value = array
            };
        }
    }
}
