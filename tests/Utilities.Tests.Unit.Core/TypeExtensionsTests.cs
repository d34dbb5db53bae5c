/*
 * Unit test for the IsInternal, IsProtected and IsPrivate type extensions. It uses one type of
 * each accessibility plus a public class that matches none of them.
 */
namespace DeepL.Utilities.Tests
{
    using Disposables;
    using Xunit;

    internal class InternalType
    {
    }

    public class TypeExtensionsTests
    {
        protected class ProtectedType
        {
        }

        private class PrivateType
        {
        }

        [Fact]
        public void EachAnswersTrueForItsOwnKindOnly()
        {
            Assert.Equal((true, false, false), Kinds(typeof(InternalType)));
            Assert.Equal((false, true, false), Kinds(typeof(ProtectedType)));
            Assert.Equal((false, false, true), Kinds(typeof(PrivateType)));
            Assert.Equal((false, false, false), Kinds(typeof(TypeExtensionsTests)));
        }

        /// <summary>
        /// Gathers the three answers into one tuple, so each type's expected pattern fits a single
        /// assertion.
        /// </summary>
        private static (bool, bool, bool) Kinds(System.Type type) => (type.IsInternal(), type.IsProtected(), type.IsPrivate());
    }
}
