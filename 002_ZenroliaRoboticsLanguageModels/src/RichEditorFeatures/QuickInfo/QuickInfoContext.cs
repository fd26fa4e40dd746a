/*
 * Identifies what quick info is asked for: the AST node under the cursor, the parse data it came
 * from, the cursor offset, and a screen location that is set after construction.
 */
using ActiproSoftware.Text.Parsing.LLParser;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using System;
using System.Windows;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo
{
  internal class QuickInfoContext : IEquatable<QuickInfoContext>
  {
    public IValAstNode Node { get; }
    public ILLParseData ParseData { get; }
    public int CursorOffset { get; }
    public Point Location { get; set; }

    public QuickInfoContext(IValAstNode node, ILLParseData parseData, int cursorOffset)
    {
      Node = node;
      CursorOffset = cursorOffset;
      ParseData = parseData;
    }

    public bool Equals(QuickInfoContext other)
    {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // ParseData and Location are ignored, so two contexts found at different mouse positions but
      // with the same node and offset compare equal.
      return Equals(Node, other.Node) && Equals(CursorOffset, other.CursorOffset);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;

      if (ReferenceEquals(this, obj))
        return true;

      if (obj.GetType() != GetType())
        return false;

      return Equals((QuickInfoContext) obj);
    }

    public override int GetHashCode()
    {
      // For example, a node hash of 12 and an offset of 5 give 12 ^ 5 = 9. A null node contributes
      // 0, so the hash is then just the offset.
      return (Node != null ? Node.GetHashCode() : 0) ^ CursorOffset;
    }
  }
}
