// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>The dispatcher that the application's parse requests go through.</summary>
    public static class AmbientParseRequestDispatcherProvider
    {
        /// <summary>The dispatcher in use; by default one that has nothing pending, as documents parse as their text changes.</summary>
        public static IParseRequestDispatcher Dispatcher { get; set; } = new SynchronousParseRequestDispatcher();

        private sealed class SynchronousParseRequestDispatcher : IParseRequestDispatcher
        {
            public bool WaitForParse(string sourceKey, int timeout) => true;
        }
    }
}
