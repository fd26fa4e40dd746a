// Example of 002 (Zenrolia.Robotics.Language.dll): reads a VAL routine (begin ... end) from a file, parses it and
// prints its statements, or its errors, with their lines.
using System;
using System.IO;
using System.Linq;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Language.Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Zenrolia.Language.Example.exe <routine file>");
                return 2;
            }

            string code = File.ReadAllText(args[0]).Replace("\r\n", "\n");
            // The language object without a value provider: no host functions or constants, the VAL grammar alone.
            IValParseData data = new ActiproSyntaxLanguage(null).ParseCode(code);

            var errors = data.Errors.ToList();
            foreach (ValParseError error in errors)
                Console.WriteLine("line {0}: error: {1}", data.Snapshot.OffsetToPosition(error.StartOffset).Line, error.Description);
            if (errors.Count == 0)
                data.Ast.Accept(new StatementPrinter(data));
            return errors.Count == 0 ? 0 : 1;
        }

        /// <summary>Prints each statement with its line, indented by its depth.</summary>
        private sealed class StatementPrinter : ValSyntaxVisitor
        {
            private readonly IValParseData m_data;
            private int m_depth;

            public StatementPrinter(IValParseData data)
            {
                m_data = data;
            }

            protected override void DefaultVisit(IValAstNode node)
            {
                bool isStatement = node is Statement;
                if (isStatement)
                {
                    int line = m_data.Snapshot.OffsetToPosition(node.StartOffset ?? 0).Line;
                    Console.WriteLine("line {0}: {1}{2}", line, new string(' ', 2 * m_depth), node.GetType().Name);
                    m_depth++;
                }

                foreach (IValAstNode child in node.GetChildren())
                    child.Accept(this);

                if (isStatement)
                    m_depth--;
            }
        }
    }
}
