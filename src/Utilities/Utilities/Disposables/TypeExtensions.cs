/*
 * Classifies a Type's accessibility by requiring one exact combination of reflection flags, so
 * each predicate is true for a single kind of declaration only.
 */
using System;

namespace DeepL.Utilities.Disposables
{
    public static class TypeExtensions
    {
        /// <summary>
        /// True only for a top-level non-public type: IsNotPublic must be set and IsNested false,
        /// so a nested internal type returns false.
        /// </summary>
        public static bool IsInternal(this Type t)
        {
            return !t.IsVisible && !t.IsPublic && t.IsNotPublic && !t.IsNested
                   && !t.IsNestedPublic && !t.IsNestedFamily && !t.IsNestedPrivate
                   && !t.IsNestedAssembly && !t.IsNestedFamORAssem && !t.IsNestedFamANDAssem;
        }

        /// <summary>
        /// True only for nested protected types; protected internal (IsNestedFamORAssem) and
        /// private protected (IsNestedFamANDAssem) types return false.
        /// </summary>
        public static bool IsProtected(this Type t)
        {
            return !t.IsVisible && !t.IsPublic && !t.IsNotPublic && t.IsNested
                   && !t.IsNestedPublic && t.IsNestedFamily && !t.IsNestedPrivate
                   && !t.IsNestedAssembly && !t.IsNestedFamORAssem && !t.IsNestedFamANDAssem;
        }

        /// <summary>
        /// True only for nested private types; top-level types return false because IsNested is
        /// required.
        /// </summary>
        public static bool IsPrivate(this Type t)
        {
            return !t.IsVisible && !t.IsPublic && !t.IsNotPublic && t.IsNested
                   && !t.IsNestedPublic && !t.IsNestedFamily && t.IsNestedPrivate
                   && !t.IsNestedAssembly && !t.IsNestedFamORAssem && !t.IsNestedFamANDAssem;
        }
    }
}
