/*
 * Unit tests for delegate-backed properties and for Manifest, which pushes observable values into
 * a writable cell until it is disposed.
 */
namespace DeepL.Utilities.Tests
{
    using System.Reactive.Subjects;
    using Extensions;
    using Xunit;

    public class PropertyTests
    {
        [Fact]
        public void ReadsAndWritesGoThroughDelegates()
        {
            var backing = 1;
            var property = Property.Create(() => backing, value => backing = value * 10);

            property.Value = 2;

            // The setter delegate stores value * 10, so writing 2 leaves 20, and reading goes back
            // through the getter.
            Assert.Equal(20, backing);
            Assert.Equal(20, property.Value);
        }

        [Fact]
        public void PropertyWithoutSetterIgnoresWrites()
        {
            // With no setter delegate supplied, writes are ignored and Value keeps returning the
            // getter's 5.
            var property = new Property<int>(() => 5);

            property.Value = 7;

            Assert.Equal(5, property.Value);
        }

        [Fact]
        public void ManifestStreamsValuesIntoWritable()
        {
            var cell = new RefCell<string>("start");
            var values = new Subject<string>();

            using (values.Manifest(cell))
                values.OnNext("next");
            values.OnNext("after dispose");

            Assert.Equal("next", cell.Value);
        }
    }
}
