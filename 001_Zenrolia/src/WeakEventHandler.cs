using System;

namespace Zenrolia
{
    /// <summary>
    /// Forwards an event to a handler whose target is held through a weak reference, so the
    /// subscription alone does not keep that target alive.
    /// </summary>
    public class WeakEventHandler<T, E> : IWeakEventHandler<E>
        where T : class
        where E : EventArgs
    {
        /// <summary>
        ///   Delegate for the type T.
        /// </summary>
        private delegate void OpenEventHandler(T @this, object p1, E p2);

        /// <summary>
        ///   Weak reference for the this.
        /// </summary>
        private readonly WeakReference mThisPtr;

        /// <summary>
        ///   Open handler for the delegate
        /// </summary>
        private readonly OpenEventHandler mThisHandlerDelegate;

        /// <summary>
        ///   Weak reference handler.
        /// </summary>
        private readonly EventHandler<E> mEventHandler;

        /// <summary>
        ///   Unregister callback.
        /// </summary>
        private UnregisterCallback<E> mUnregister;

        /// <summary>
        ///   Construct a new instance of the <see cref="WeakEventHandler{T, E}" /> class.
        /// </summary>
        public WeakEventHandler(EventHandler<E> eventHandler, UnregisterCallback<E> unregister)
        {
            mThisPtr = new WeakReference(eventHandler.Target);
            // Binds the handler method as an open delegate with no target, so no strong reference
            // to the target is stored here.
            mThisHandlerDelegate = (OpenEventHandler)Delegate.CreateDelegate(typeof(OpenEventHandler), null, eventHandler.Method);
            // This same delegate instance is handed out and later passed to the unregister
            // callback, so the source can remove exactly this subscription.
            mEventHandler = Invoke;
            mUnregister = unregister;
        }

        public void Invoke(object sender, E e)
        {
            T tmpThisPtr = (T)mThisPtr.Target;

            if (tmpThisPtr != null)
                mThisHandlerDelegate(tmpThisPtr, sender, e);
            else if (mUnregister != null)
            {
                mUnregister(mEventHandler);
                mUnregister = null;
            }
        }

        /// <summary>
        ///   Gets the event handler.
        /// </summary>
        public EventHandler<E> Handler
        {
            get
            {
                return mEventHandler;
            }
        }

        public static implicit operator EventHandler<E>(WeakEventHandler<T, E> weh)
        {
            return weh.mEventHandler;
        }
    }

    /// <summary>
    /// Non-generic EventHandler version of the weak handler, with the same collection and
    /// unregister behaviour.
    /// </summary>
    public class WeakEventHandler<T> : IWeakEventHandler
        where T : class
    {
        /// <summary>
        ///   Delegate callback.
        /// </summary>
        private delegate void OpenEventHandler(T @this, object p1, EventArgs p2);

        /// <summary>
        ///   Weak reference object.
        /// </summary>
        private readonly WeakReference mThisPtr;

        /// <summary>
        ///   Open handler for delegate.
        /// </summary>
        private readonly OpenEventHandler mThisHandlerDelegate;

        /// <summary>
        ///   Event handler instance.
        /// </summary>
        private readonly EventHandler mEventHandler;

        /// <summary>
        ///   Unregister callback.
        /// </summary>
        private UnregisterCallback mUnregister;

        /// <summary>
        ///   Construct a new instance of the <see cref="WeakEventHandler{T}" /> class.
        /// </summary>
        public WeakEventHandler(EventHandler eventHandler, UnregisterCallback unregister)
        {
            mThisPtr = new WeakReference(eventHandler.Target);
            mThisHandlerDelegate = (OpenEventHandler)Delegate.CreateDelegate(typeof(OpenEventHandler), null, eventHandler.Method);
            mEventHandler = Invoke;
            mUnregister = unregister;
        }

        public void Invoke(object sender, EventArgs e)
        {
            T tmpThisPtr = (T)mThisPtr.Target;

            if (tmpThisPtr != null)
                mThisHandlerDelegate(tmpThisPtr, sender, e);
            else if (mUnregister != null)
            {
                mUnregister(mEventHandler);
                mUnregister = null;
            }
        }

        /// <summary>
        ///   Gets the event handler.
        /// </summary>
        public EventHandler Handler
        {
            get
            {
                return mEventHandler;
            }
        }

        public static implicit operator EventHandler(WeakEventHandler<T> weh)
        {
            return weh.mEventHandler;
        }
    }

    /// <summary>
    ///   Extension methods for EventHandler.
    /// </summary>
    public static class EventHandlerUtils
    {
        /// <summary>
        /// Subscribe with the returned delegate, not the original. The original would hold its
        /// target strongly.
        /// </summary>
        public static EventHandler<E> MakeWeak<E>(this EventHandler<E> eventHandler, UnregisterCallback<E> unregister) where E : EventArgs
        {
            if (eventHandler == null)
                throw new ArgumentNullException(nameof(eventHandler));

            // Static methods or null targets are rejected, because the open delegate needs an
            // instance to be passed in.
            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", nameof(eventHandler));

            // The declaring type of the handler method becomes T, so the open delegate signature
            // matches the method's instance type.
            Type wehType = typeof(WeakEventHandler<,>).MakeGenericType(eventHandler.Method.DeclaringType, typeof(E));
            System.Reflection.ConstructorInfo wehConstructor = wehType.GetConstructor(
                new Type[] { typeof(EventHandler<E>), typeof(UnregisterCallback<E>) });

            IWeakEventHandler<E> weh = (IWeakEventHandler<E>)wehConstructor.Invoke(new object[] { eventHandler, unregister });

            return weh.Handler;
        }

        public static EventHandler MakeWeak(this EventHandler eventHandler, UnregisterCallback unregister)
        {
            if (eventHandler == null)
                throw new ArgumentNullException(nameof(eventHandler));

            if (eventHandler.Method.IsStatic || eventHandler.Target == null)
                throw new ArgumentException("Only instance methods are supported.", nameof(eventHandler));

            Type wehType = typeof(WeakEventHandler<>).MakeGenericType(eventHandler.Method.DeclaringType);
            System.Reflection.ConstructorInfo wehConstructor = wehType.GetConstructor(
                new Type[] { typeof(EventHandler), typeof(UnregisterCallback) });

            IWeakEventHandler weh = (IWeakEventHandler)wehConstructor.Invoke(new object[] { eventHandler, unregister });

            return weh.Handler;
        }
    }
}
