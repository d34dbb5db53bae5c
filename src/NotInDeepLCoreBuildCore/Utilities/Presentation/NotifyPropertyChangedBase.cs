namespace DeepL.Utilities.Presentation
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using JetBrains.Annotations;

    /// <summary>
    ///     A implementation of a view model base class that implements the <see cref="INotifyPropertyChanged" /> interface.
    /// </summary>
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        /// <summary>
        ///     Notifies the element that a binding's data value has changed for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        [NotifyPropertyChangedInvocator]
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // propertyName defaults to the caller's member name. Null or empty means all
            // properties changed, by the INotifyPropertyChanged convention.
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Sets the given variable to the given value and raises the property changed event if the result of the operation
        ///     are not equal otherwise.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="memberVariable">The member variable to set.</param>
        /// <param name="newValue">The new value to which the associated member variable should be set to.</param>
        /// <param name="propertyName">The name of the associated property.</param>
        /// <returns>
        ///     <c>True</c> if both values were not equal and thus the property changed event was raised. Otherwise
        ///     <c>false</c>.
        /// </returns>
        protected bool SetAndRaisePropertyChanged<T>(
            ref T memberVariable,
            T newValue,
            [CallerMemberName] string propertyName = null)
        {
            // object.Equals is null-safe and uses the type's own Equals override.
            if (!Equals(memberVariable, newValue))
            {
                // Assigned before the event so handlers read the new value.
                memberVariable = newValue;
                // An explicit null name is sent as empty, which still means all properties.
                RaisePropertyChanged(propertyName ?? "");

                return true;
            }

            return false;
        }

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s,e) => { }; //empty lambda expression to prevent constant null checks
    }
}
