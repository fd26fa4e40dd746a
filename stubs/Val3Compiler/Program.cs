/*
 * Stand-in for the VAL3 compiler program of a controller version (outside code that cannot be had;
 * not rebuilt). LocalSyntaxChecker starts it as the file VALCompilerProcessInfo names at the root of
 * the version's tree: Val3Compiler [-verbose] [-checkIoLink] -p1 <application folder>...
 * It makes a few checks of its own on the files of each application folder and prints its findings
 * in the line layout that CompilerOutputParser reads (the project's own, not the real compiler's):
 *   Compiling <file>                                   a plain line per program file compiled
 *   ERROR in file <file> line <n> : <message>          a file that is not well-formed
 *   <ERROR|Warning> in file <file> line <n> [<what> <kind> <item>] : <message>
 * where <kind> is "line" (<what> the program; <item> "program" for its code, "name" for its name),
 * "local" or "parameter" (<what> the program; <item> the name), "library" (<what> the alias;
 * <item> the library file) or "global" (<what> the type; <item> the data's name).
 * The exit code is 1 when an error was printed, else 0. No I/O link is checked (-checkIoLink).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.Val3Compiler
{
    public static class Program
    {
        /// <summary>Block openers of the code and the word that closes each.</summary>
        private static readonly Dictionary<string, string> s_blocks = new Dictionary<string, string>
        {
            { "begin", "end" }, { "if", "endIf" }, { "while", "endWhile" }, { "for", "endFor" }, { "do", "until" }, { "switch", "endSwitch" }
        };

        private static TextWriter s_out;
        private static int s_errors;

        public static int Main(string[] args)
        {
            s_out = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true };
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-p1" && i + 1 < args.Length)
                {
                    if (args.Contains("-verbose"))
                        s_out.WriteLine("Checking application folder " + args[i + 1]);
                    checkApplication(args[++i]);
                }
            }
            return s_errors == 0 ? 0 : 1;
        }

        private static void report(bool error, string file, int line, string item, string message)
        {
            if (error)
                s_errors++;
            s_out.WriteLine("{0} in file {1} line {2}{3} : {4}", error ? "ERROR" : "Warning", file, line, item == null ? "" : " [" + item + "]", message);
        }

        private static int lineOf(IXmlLineInfo x_node) => x_node.LineNumber;

        /// <summary>Loads an XML file with its line numbers, or reports it as not well-formed or missing.</summary>
        private static XDocument load(string file)
        {
            try
            {
                return XDocument.Load(file, LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                report(true, file, e.LineNumber, null, e.Message);
            }
            catch (IOException e)
            {
                report(true, file, 0, null, e.Message);
            }
            return null;
        }

        private static IEnumerable<XElement> named(XContainer x_parent, string localName) => x_parent.Descendants().Where(e => e.Name.LocalName == localName);

        private static void checkApplication(string folder)
        {
            foreach (string vap in Directory.GetFiles(folder, "*.vap"))
            {
                XDocument application = load(vap);
                if (application == null)
                    continue;

                foreach (XElement library in named(application, "Library"))
                {
                    string libraryFile = (string)library.Attribute("filename");
                    if (libraryFile != null && !File.Exists(Path.Combine(folder, libraryFile)))
                        report(true, vap, lineOf(library), (string)library.Attribute("name") + " library " + libraryFile, "library file not found");
                }

                // The data first: a program may not take the name of a global data.
                var data = new List<Tuple<string, XElement>>();
                foreach (string dataFile in fileNames(application, "VarFile", folder))
                {
                    XDocument document = load(dataFile);
                    if (document != null)
                        data.AddRange(document.Descendants().Where(e => e.Attribute("name") != null && e.Attribute("type") != null).Select(e => Tuple.Create(dataFile, e)));
                }

                var code = new StringBuilder();
                foreach (string programFile in fileNames(application, "Program", folder))
                {
                    s_out.WriteLine("Compiling " + programFile);
                    XDocument document = load(programFile);
                    if (document != null)
                        foreach (XElement program in named(document, "Program"))
                            code.AppendLine(checkProgram(programFile, program, data));
                }

                // A private data that no code of its application names is of no use.
                foreach (var global in data.Where(d => (string)d.Item2.Attribute("access") == "private"))
                {
                    string name = (string)global.Item2.Attribute("name");
                    if (!Regex.IsMatch(code.ToString(), @"\b" + Regex.Escape(name) + @"\b"))
                        report(false, global.Item1, lineOf(global.Item2), global.Item2.Attribute("type").Value + " global " + name, "private data '" + name + "' is never used");
                }
            }
        }

        private static IEnumerable<string> fileNames(XDocument application, string element, string folder)
            => named(application, element).Select(e => (string)e.Attribute("fileName")).Where(f => f != null).Select(f => Path.Combine(folder, f));

        /// <summary>Checks one program's name, declarations and blocks; returns its code.</summary>
        private static string checkProgram(string file, XElement program, List<Tuple<string, XElement>> data)
        {
            string name = (string)program.Attribute("name");
            if (data.Any(d => (string)d.Item2.Attribute("name") == name))
                report(true, file, lineOf(program), name + " line name", "'" + name + "' is also the name of a global data");

            var declared = new HashSet<string>();
            foreach (XElement declaration in program.Elements().Where(e => e.Name.LocalName == "Parameters" || e.Name.LocalName == "Locals").Elements())
            {
                string declaredName = (string)declaration.Attribute("name");
                if (!declared.Add(declaredName))
                    report(true, file, lineOf(declaration), name + " " + declaration.Name.LocalName.ToLowerInvariant() + " " + declaredName, "'" + declaredName + "' is declared twice");
            }

            XElement codeElement = program.Elements().FirstOrDefault(e => e.Name.LocalName == "Code");
            if (codeElement == null)
                return "";
            string code = codeElement.Value;
            string[] lines = code.Split('\n');
            var open = new Stack<Tuple<string, int>>();
            for (int i = 0; i < lines.Length; i++)
            {
                string word = Regex.Match(lines[i], @"^\s*(\w+)").Groups[1].Value;
                int line = lineOf(codeElement) + i;
                if (s_blocks.ContainsKey(word))
                    open.Push(Tuple.Create(word, line));
                else if (s_blocks.ContainsValue(word))
                {
                    if (open.Count == 0 || s_blocks[open.Peek().Item1] != word)
                    {
                        report(true, file, line, name + " line program", "'" + word + "' " + (open.Count == 0 ? "closes no block" : "does not close '" + open.Peek().Item1 + "'"));
                        return code;
                    }
                    open.Pop();
                }
            }
            if (open.Count > 0)
                report(true, file, open.Peek().Item2, name + " line program", "'" + open.Peek().Item1 + "' is not closed");
            return code;
        }
    }
}
