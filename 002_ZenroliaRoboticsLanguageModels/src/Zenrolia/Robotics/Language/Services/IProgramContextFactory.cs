/*
 * Builds the program context for a program document. That context type is what the symbol
 * provider, resolver requests, type conversion checks and completion service take.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Services {
  public interface IProgramContextFactory {
    IProgramContext CreateContext(IProgramDocument document);
  }
}
