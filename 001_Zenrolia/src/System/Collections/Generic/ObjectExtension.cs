namespace System.Collections.Generic
{
    using System.Diagnostics;
    using Splat;

    /// <summary>
    /// Defines object extension methods.
    /// </summary>
    public static class ObjectExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Asserts the object is not null by throwing an exception if the object is null.
        /// </summary>
        /// <typeparam name="T">The type of object to assert on.</typeparam>
        /// <param name="o">The object to check if it is null.</param>
        /// <param name="message">The message to report with the exception.</param>
        /// <returns>The object if it is not null.</returns>
        public static T AssumeNotNull<T>(this T o, string? message = null) where T : class
        {
            // Throws through the helper rather than returning null, so callers may use the result
            // without another check.
            return o is null ? AssumeNotNullHelper<T>(message) : o;
        }

        /// <summary>
        /// Asserts the object is not null by throwing an exception if the object is null.
        /// </summary>
        /// <typeparam name="T">The type of object to assert on.</typeparam>
        /// <param name="o">The object to check if it is null.</param>
        /// <param name="message">The message to report with the exception.</param>
        /// <returns>The object if it is not null.</returns>
        public static T AssumeNotNull<T>(this object? o, string? message = null) where T : class
        {
            // The "as" cast means an object of the wrong type is treated like null and throws the
            // same InvalidOperationException.
            return o as T ?? AssumeNotNullHelper<T>(message);
        }

        /// <summary>
        /// Cast the object if it is not null by throwing an exception if the object is null. Otherwise the object is cast before returned.
        /// </summary>
        /// <typeparam name="T">The type of object to assert on.</typeparam>
        /// <param name="o">The object to check if it is null.</param>
        /// <param name="message">The message to report with the exception.</param>
        /// <returns>The object if it is not null.</returns>
        public static T CastNotNull<T>(this object? o, string? message = null) where T : class
        {
            // The explicit cast throws InvalidCastException for an object of the wrong type; only
            // a null reaches the helper.
            var oAsT = (T?) o;
            return oAsT ?? AssumeNotNullHelper<T>(message);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Logs the null object and throws an exception.
        /// </summary>
        /// <typeparam name="T">Type of object to assert on.</typeparam>
        /// <param name="message">The message to report with the exception.</param>
        /// <returns>Never returns.</returns>
        static T AssumeNotNullHelper<T>(string? message) where T : class
        {
            // Logs with a full stack trace before throwing, so the failing call site stays visible
            // even if the exception is caught and swallowed.
            var log = LogHost.Default;
            log.Error($"<assumeNotNull> ({typeof(T)} is null) !" + Environment.NewLine
                      + $"Stack trace : {Environment.NewLine}" + $"{new StackTrace(true)}");

            // When no message is given, the type name is used, e.g. "System.String is null".
            throw new InvalidOperationException(message ?? $"{typeof(T)} is null");
        }

        #endregion
    }
}
