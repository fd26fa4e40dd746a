// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>
    /// A lexical state: the pattern groups tried while in it, the scopes that enter and leave it, the child states
    /// that can be entered from it, and the token given to text that no group matches.
    /// </summary>
    public class DynamicLexicalState : IKeyedObject
    {
        private string m_defaultTokenKey;

        public DynamicLexicalState(int id, string key)
        {
            Id = id;
            Key = key;
        }

        public int Id { get; set; }

        public string Key { get; }

        /// <summary>The states whose scopes may start while in this state, tried in this order before this state's groups.</summary>
        public IList<DynamicLexicalState> ChildLexicalStates { get; } = new Collection<DynamicLexicalState>();

        /// <summary>The pattern groups of this state, tried in this order; the first that matches makes the token.</summary>
        public IList<DynamicLexicalPatternGroup> LexicalPatternGroups { get; } = new Collection<DynamicLexicalPatternGroup>();

        public IList<DynamicLexicalScope> LexicalScopes { get; } = new Collection<DynamicLexicalScope>();

        /// <summary>The classification of text that no group of this state matches.</summary>
        public IClassificationType DefaultClassificationType { get; set; }

        /// <summary>The token id of text that no group of this state matches.</summary>
        public int DefaultTokenId { get; set; }

        /// <summary>The token key of text that no group of this state matches; the state's own key unless set.</summary>
        public string DefaultTokenKey
        {
            get => m_defaultTokenKey ?? Key;
            set => m_defaultTokenKey = value;
        }

        public override string ToString() => Key;
    }
}
