using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Zenrolia
{
    using System;
    using ReactiveUI;

    /// <summary>
    /// Defines a simple helper to detect critical exceptions.
    /// </summary>
    [SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Legacy naming")]
    public static class ExceptionHelper
    {
        /// <summary>
        /// Tells if the exception is a critial exception. This is a critial exception if the exception type is :
        /// - <see cref="NullReferenceException"/> 
        /// - <see cref="StackOverflowException"/> 
        /// - <see cref="OutOfMemoryException"/> 
        /// - <see cref="ThreadAbortException"/> 
        /// - <see cref="ThreadInterruptedException"/>
        /// - <see cref="AccessViolationException"/> 
        /// - exception's inner exception is a critical exception.
        /// </summary>
        /// <param name="ex">The excpetion to check.</param>
        /// <returns><value>True</value> if the exception is a critial exception, <value>false</value> otherwise.</returns>
        public static bool IsCriticalException(this Exception ex)
        {
            // The check recurses through inner exceptions, so a wrapper such as
            // TargetInvocationException around an OutOfMemoryException counts as critical.
            return ex is NullReferenceException
                   || ex is StackOverflowException
                   || ex is OutOfMemoryException
                   || ex is ThreadAbortException
                   || ex is ThreadInterruptedException
                   || ex is AccessViolationException
                   || (null != ex.InnerException && ex.InnerException.IsCriticalException());
        }

        /// <summary>
        /// Forwards the exception to <see cref="RxApp.DefaultExceptionHandler"/> if it is critical, ignores it otherwise.
        /// critical check is done using :<see cref="IsCriticalException"/> on the exception.
        /// </summary>
        /// <param name="exception">The exception to check.</param>
        public static void IgnoreIfNotCritical(this Exception exception)
        {
            // Non-critical exceptions are dropped silently; critical ones go to the ReactiveUI
            // default handler, which by default rethrows on the main scheduler.
            if (exception.IsCriticalException())
            {
                RxApp.DefaultExceptionHandler.OnNext(exception);
            }
        }
    }
}
