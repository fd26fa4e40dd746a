// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>
    /// Says what AST node(s) a grammar term makes once it matched (written after the term with <c>&gt;</c>);
    /// made by the <c>Grammar.Ast*</c> methods or derived from <see cref="Implementation.ParentTreeConstructionNodeBase"/>.
    /// </summary>
    public interface ITreeConstructionNode
    {
    }
}
