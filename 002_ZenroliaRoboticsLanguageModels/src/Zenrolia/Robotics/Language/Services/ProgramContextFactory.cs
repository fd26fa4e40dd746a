/*
 * Builds a program context from the document's language, its current program and the application
 * that owns that program. The application is cached on the document. On a miss it is fetched from
 * the language's application watcher by program id and stored back.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Watchers;

namespace Zenrolia.Robotics.Language.Services
{
    public class ProgramContextFactory : IProgramContextFactory
    {
        public IProgramContext CreateContext(IProgramDocument document)
        {
            IApplicationContentProvider l_application = GetOrFindApplicationContentProvider(document);
            return new ProgramContext(document.SyntaxLanguage, l_application, document.CurrentProgram);
        }

        private static IApplicationContentProvider GetOrFindApplicationContentProvider(IProgramDocument document)
        {
            IApplicationContentProvider l_application = document.GetApplication();
            if (l_application != null)
            {
                return l_application;
            }
            l_application = document.SyntaxLanguage.GetService<IApplicationWatcher>()
                .GetApplicationForThisProgram(document.CurrentProgram.Id);
            // A null lookup result is stored as well, so the next call misses again and repeats
            // the lookup.
            document.SetApplication(l_application);
            return l_application;
        }
    }
}
