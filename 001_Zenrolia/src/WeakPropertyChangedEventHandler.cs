using System;
using System.ComponentModel;

namespace Zenrolia
{
    /// <summary>
    /// Weak forwarding for PropertyChanged, mirroring WeakEventHandler: the target is held weakly
    /// and is unregistered once after it has been collected.
    /// </summary>
    public class WeakPropertyChangedEventHandler<T> : IWeakPropertyChangedEventHandler
        where T : class
    {
        /// <summary>
        ///   Callback delegate.
        /// </summary>
        private delegate void OpenPropertyChangedEventHandler(T @this, object p1, PropertyChangedEventArgs p2);

        /// <summary>
        ///   Weak Reference for the this parameter.
        /// </summary>
        private readonly WeakReference mThisPtr;

        /// <summary>
        ///   Callback.
        /// </summary>
        private readonly OpenPropertyChangedEventHandler mThisHandlerDelegate;

        /// <summary>
        /// Event handler of the proxy.
        /// </summary>
        private readonly PropertyChangedEventHandler mEventHandler;

        /// <summary>
        ///   Unregister callback.
        /// </summary>
        private Action<PropertyChangedEventHandler> mUnregister;

        /// <summary>
        ///   Construct a new instance of the <see cref="WeakPropertyChangedEventHandler{T}" /> class.
        /// </summary>
        public WeakPropertyChangedEventHandler(PropertyChangedEventHandler eventHandler, Action<PropertyChangedEventHandler> unregister)
        {
            mThisPtr = new WeakReference(eventHandler.Target);
            mThisHandlerDelegate = (OpenPropertyChangedEventHandler)Delegate.CreateDelegate(typeof(OpenPropertyChangedEventHandler), null, eventHandler.Method);
            mEventHandler = Invoke;
            mUnregister = unregister;
        }

        public void Invoke(object sender, PropertyChangedEventArgs e)
        {
            T tmpThisPtr = (T)mThisPtr.Target;

            if (tmpThisPtr != null)
                mThisHandlerDelegate(tmpThisPtr, sender, e);
            else if (mUnregister != null)
            {
                // The unregister callback receives the proxy delegate that was subscribed, not the
                // original handler.
                mUnregister(mEventHandler);
                mUnregister = null;
            }
        }

        /// <summary>
        ///   Gets the event handler.
        /// </summary>
        public PropertyChangedEventHandler Handler
        {
            get
            {
                return mEventHandler;
            }
        }

        public static implicit operator PropertyChangedEventHandler(WeakPropertyChangedEventHandler<T> weh)
        {
            return weh.mEventHandler;
        }
    }

    /// <summary>
    /// Extension methods for PropertyChangedEventHandler.
    /// </summary>
    public static class PropertyChangedEventHandlerUtils
    {
        /// <summary>
        /// Subscribe with the returned delegate. Static methods and null targets are rejected,
        /// because the target must be passed to the open delegate.
        /// </summary>
        public static PropertyChangedEventHandler MakeWeak(this PropertyChangedEventHandler eventHandler, Action<PropertyChangedEventHandler> unregister)
        {
            if (eventHandler == null)
                throw new ArgumentNullException(nameof(eventHandler));

            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", nameof(eventHandler));

            Type wehType = typeof(WeakPropertyChangedEventHandler<>).MakeGenericType(eventHandler.Method.DeclaringType);
            System.Reflection.ConstructorInfo wehConstructor = wehType.GetConstructor(
                new Type[] { typeof(PropertyChangedEventHandler), typeof(Action<PropertyChangedEventHandler>) });

            IWeakPropertyChangedEventHandler weh = (IWeakPropertyChangedEventHandler)wehConstructor.Invoke(new object[] { eventHandler, unregister });

            return weh.Handler;
        }
    }
}
