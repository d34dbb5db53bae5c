/*
 * Provides two IProperty<T> implementations. RefCell stores its value itself, while Property<T>
 * forwards reads and writes to supplied delegates, so a getter and setter pair can be passed
 * around as one object. Property.Create infers T from the delegates.
 */
namespace DeepL.Utilities
{
    using System;

    public sealed class RefCell<T> : IProperty<T>
    {
        public RefCell(T initialValue)
        {
            Value = initialValue;
        }

        /// <summary>
        ///     Gets or sets the value of the property.
        /// </summary>
        public T Value { get; set; }
    }

    public class Property<T> : IProperty<T>
    {
        #region Delegates and Events

        private readonly Func<T> get;
        private readonly Action<T> set;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the value of the property.
        /// </summary>
        public T Value
        {
            get => get();
            // Without a setter, assignments are silently dropped, and Value keeps returning
            // whatever get yields.
            set => set?.Invoke(value);
        }

        #endregion

        #region Construction

        public Property(Func<T> get, Action<T> set = null)
        {
            this.get = get;
            this.set = set;
        }

        #endregion
    }

    public static class Property
    {
        public static Property<T> Create<T>(Func<T> get, Action<T> set = null)
        {
            return new Property<T>(get, set);
        }
    }
}
