/*
 * Raises PropertyChanged for a property named by a string or by a lambda such as () => Name.
 */
namespace SQLManager.SQLDocClasses.Objects
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    /// Base of the bindable model classes: raises PropertyChanged with a property's name
    /// </summary>
    [
        Serializable
    ]
    public class NotifyPropertyClass : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept out of serialization, so a deserialized object starts with no subscribers and its
        /// listeners must be joined again.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
