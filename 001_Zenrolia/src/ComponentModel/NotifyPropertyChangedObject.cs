using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Zenrolia.ComponentModel
{
    public static class PropertyHelper
    {
        /// <summary>
        /// The expression has to be a property access such as () =&gt; Name; otherwise
        /// ExtractPropertyName throws ArgumentException.
        /// </summary>
        public static void RaisePropertyChanged<T>(this INotifyPropertyChangedExt impl, Expression<Func<T>> propertyExpression)
        {
            if (impl == null)
                throw new ArgumentNullException(nameof(impl));

            impl.OnPropertyChanged(new PropertyChangedEventArgs(ExtractPropertyName(propertyExpression)));
        }
        
        public static void RaisePropertyChanged(this INotifyPropertyChangedExt impl, string propertyName)
        {
            if (impl == null)
                throw new ArgumentNullException(nameof(impl));
            // The name is not checked, so null or empty is passed on as given.
            impl.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public static string ExtractPropertyName<T>(Expression<Func<T>> expression)
        {
            if (expression == null)
                throw new ArgumentNullException(nameof(expression));

            if (!(expression.Body is MemberExpression memberExpression))
                throw new ArgumentException(string.Format("Cannot extract property name from expression ({0})", expression));

            // Fields are rejected here, even though they are member expressions too.
            if (!(memberExpression.Member is System.Reflection.PropertyInfo propertyInfo))
                throw new ArgumentException(string.Format("Cannot extract property name from expression ({0})", expression));

            return propertyInfo.Name;
        }
    }

    public class NotifyPropertyChangedObject : INotifyPropertyChangedExt
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is read into a local so that an unsubscribe made between the check and
            // the call cannot cause a null call.
            var handle = PropertyChanged;
            if (handle != null)
                handle(this, e);
        }

        /// <summary>
        /// Explicit implementation lets the extension methods raise the event while
        /// OnPropertyChanged stays protected for subclasses.
        /// </summary>
        void INotifyPropertyChangedExt.OnPropertyChanged(PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }
    }
}
