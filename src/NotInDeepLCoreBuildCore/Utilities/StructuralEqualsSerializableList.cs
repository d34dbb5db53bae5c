namespace DeepL.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using Newtonsoft.Json;

    /// <summary>
    ///     A light List wrapper that exposes a Value property containing a list.
    ///     It's purpose is to compare two list instances not on reference
    ///     but structurally.
    /// </summary>
    /// <typeparam name="T">
    ///     The type of the inner list.
    /// </typeparam>
    /// <remarks>Can be serialized with Json.NET (www.newtonsoft.com/json).</remarks>
    public sealed class StructuralEqualsSerializableList<T> : IEquatable<StructuralEqualsSerializableList<T>>
    {
        /// <summary>
        /// Required.Always: Json.NET fails deserialization when Value is missing or null.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public List<T> Value { get; [UsedImplicitly] set; }

        public override bool Equals(object obj)
        {
            //check for null and compare run-time types.
            return obj is StructuralEqualsSerializableList<T> arg && Equals(arg);
        }

        public override int GetHashCode()
        {
            // Copied to an array because the structural comparer compares arrays element-wise, but
            // a List only by reference.
            return StructuralComparisons.StructuralEqualityComparer.GetHashCode(Value?.ToArray());
        }

        public bool Equals(StructuralEqualsSerializableList<T> other)
        {
            // Two null Values compare equal.
            return StructuralComparisons.StructuralEqualityComparer.Equals(Value?.ToArray(), other.Value?.ToArray());
        }

        /// <summary>
        /// Wraps without copying. Later changes to the source list change this instance's equality
        /// and hash.
        /// </summary>
        public static implicit operator StructuralEqualsSerializableList<T>(List<T> source)
        {
            return new StructuralEqualsSerializableList<T>
            {
                Value = source
            };
        }
    }
}
