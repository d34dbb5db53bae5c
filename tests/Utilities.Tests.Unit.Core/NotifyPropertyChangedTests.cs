/*
 * Unit tests for the property-changed base class and for the ObserveProperty stream of changed
 * property names.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Collections.Generic;
    using Extensions;
    using Presentation;
    using Xunit;

    public class NotifyPropertyChangedTests
    {
        /// <summary>
        /// The setters pass no property name, yet the notifications carry "Name" and "Count", so
        /// the base derives the name from the calling property.
        /// </summary>
        private sealed class ViewModel : NotifyPropertyChangedBase
        {
            private string name;
            private int count;

            public string Name
            {
                get => name;
                set => SetAndRaisePropertyChanged(ref name, value);
            }

            public int Count
            {
                get => count;
                set => SetAndRaisePropertyChanged(ref count, value);
            }
        }

        [Fact]
        public void RaisesOnlyWhenValueChanges()
        {
            var viewModel = new ViewModel();
            var changed = new List<string>();

            using (viewModel.ObserveProperty().Subscribe(changed.Add))
            {
                viewModel.Name = "a";
                // Assigning the same value again must raise nothing, so "Name" appears only once.
                viewModel.Name = "a";
                viewModel.Count = 1;
            }

            Assert.Equal(new[] { "Name", "Count" }, changed);
        }

        [Fact]
        public void ObservePropertyFiltersByName()
        {
            var viewModel = new ViewModel();
            var changed = new List<string>();

            // With a name given, only that property's changes pass through, and the Name change is
            // filtered out.
            using (viewModel.ObserveProperty(nameof(ViewModel.Count)).Subscribe(changed.Add))
            {
                viewModel.Name = "a";
                viewModel.Count = 1;
            }

            Assert.Equal(new[] { "Count" }, changed);
        }
    }
}
