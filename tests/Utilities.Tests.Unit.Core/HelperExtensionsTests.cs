/*
 * Unit tests for string, time, version, nullable, exception and task helper extensions. The
 * assertions pin edge cases such as zero and negative lengths, whitespace-only input, null and
 * empty values, and nested inner exceptions.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Extensions;
    using Xunit;
    using static Extensions.StringExtensions;

    public class HelperExtensionsTests
    {
        [Fact]
        public void LimitLengthCutsAtBackOrFrontWithReplacement()
        {
            Assert.Equal("abcdef", "abcdef".LimitLength(6));
            // The replacement counts toward the limit: a limit of 6 keeps 3 characters of text
            // plus "...", and AtFront keeps the last 3 instead.
            Assert.Equal("abc...", "abcdefgh".LimitLength(6, replacement: "..."));
            Assert.Equal("...fgh", "abcdefgh".LimitLength(6, LimitLengthLocation.AtFront, "..."));
            // When the limit is shorter than the replacement, the replacement itself is cut to the
            // limit, so 2 gives "..".
            Assert.Equal("..", "abcdefgh".LimitLength(2, replacement: "..."));
            Assert.Equal("", "abc".LimitLength(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => "abc".LimitLength(-1));
        }

        [Fact]
        public void InitialsOfFirstTwoWords()
        {
            // Repeated spaces between words must not yield an empty word, and the third word is
            // ignored.
            Assert.Equal("JD", "john  doe smith".GetInitials());
            Assert.Equal("", " ".GetInitials());
        }

        [Fact]
        public void TimeAndVersionHelpers()
        {
            Assert.Equal(TimeSpan.FromMilliseconds(1500), 1500.Milliseconds());
            Assert.Equal(TimeSpan.FromSeconds(2.5), 2.5.Seconds());
            Assert.Equal("1.2.0", new Version(1, 2).ToSemanticVersionString());
            // A missing build part becomes 0, and the fourth part is dropped.
            Assert.Equal("1.2.3", new Version(1, 2, 3, 4).ToSemanticVersionString());
        }

        [Fact]
        public void NullableHelpersTakeBranchByValue()
        {
            int? none = null;
            var taken = "";

            Assert.True(((int?)3).Apply(value => taken += value, _ => taken += "else"));
            Assert.False(none.Apply(value => taken += value, _ => taken += "else"));
            Assert.False(((string)null).Apply(value => taken += value, () => taken += "|null"));
            Assert.False("".ApplyNonEmpty(value => taken += value, _ => taken += "|empty"));
            // The accumulated string shows which branch ran for each call: the value branch for 3,
            // then the fallback branches for a null int, a null string and an empty string. The
            // bool result tells whether the value branch was taken.
            Assert.Equal("3else|null|empty", taken);
            // Instead replaces a present value but leaves null as null.
            Assert.Equal(9, ((int?)3).Instead(9));
            Assert.Null(none.Instead(9));
            Assert.Equal("x", "x".With(value => taken = value));
            Assert.Equal("x", taken);
        }

        [Fact]
        public void ExceptionHelpersFindInnermost()
        {
            var error = new Exception("outer", new InvalidOperationException("middle", new ArgumentException("inner")));

            Assert.Equal(new[] { "outer", "middle", "inner" }, error.IterateSelfAndInner().Select(e => e.Message));
            Assert.True(error.IsSourceOfType<ArgumentException>());
            // Only the innermost exception counts as the source, so the middle
            // InvalidOperationException does not match.
            Assert.False(error.IsSourceOfType<InvalidOperationException>());
        }

        [Fact]
        public async Task FaultedTaskExceptionReachesHandler()
        {
            var handled = new TaskCompletionSource<Exception>();
            var error = new InvalidOperationException();

            // The test awaits the TaskCompletionSource rather than this call, so the handler may
            // run later on another thread.
            Task.FromException(error).HandleException(handled.SetResult);

            Assert.Same(error, await handled.Task);
        }
    }
}
