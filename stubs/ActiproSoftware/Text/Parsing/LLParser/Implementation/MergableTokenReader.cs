// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// Hands a lexer's tokens of a text to a parser, skipping the tokens the lexer calls insignificant (whitespace);
    /// a derived reader can skip more by overriding <see cref="GetNextToken"/>.
    /// </summary>
    public class MergableTokenReader : ITokenReader
    {
        private readonly IMergableLexer m_lexer;
        private readonly IList<IToken> m_lexerTokens;
        private readonly List<IToken> m_buffer = new List<IToken>();
        private int m_lexerIndex;
        private int m_index;
        private bool m_sourceDone;
        private bool m_reading;

        public MergableTokenReader(ITextBufferReader reader, IMergableLexer rootLexer)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            m_lexer = rootLexer ?? throw new ArgumentNullException(nameof(rootLexer));
            m_lexerTokens = rootLexer.Tokenize(reader);
        }

        public IToken LookAheadToken => Fill(1) ? m_buffer[m_index] : null;

        /// <summary>
        /// Whether every token has been read. Inside <see cref="GetNextToken"/>, whether the lexer's tokens are
        /// all used up.
        /// </summary>
        public bool IsAtEnd => m_reading ? m_lexerIndex >= m_lexerTokens.Count : !Fill(1);

        public IToken Advance()
        {
            IToken token = LookAheadToken;
            if (token != null)
            {
                m_index++;
            }

            return token;
        }

        public bool AdvanceTo(int tokenId)
        {
            for (IToken token = LookAheadToken; token != null; token = LookAheadToken)
            {
                if (token.Id == tokenId)
                {
                    return true;
                }

                Advance();
            }

            return false;
        }

        public bool AreNext(params int[] tokenIds)
        {
            if (tokenIds == null || tokenIds.Length == 0)
            {
                return true;
            }

            if (!Fill(tokenIds.Length))
            {
                return false;
            }

            for (int i = 0; i < tokenIds.Length; i++)
            {
                if (m_buffer[m_index + i].Id != tokenIds[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>The lexer's next significant token; null when there is none.</summary>
        protected virtual IToken GetNextToken()
        {
            while (m_lexerIndex < m_lexerTokens.Count)
            {
                IToken token = m_lexerTokens[m_lexerIndex++];
                if (!m_lexer.IsInsignificant(token))
                {
                    return token;
                }
            }

            return null;
        }

        /// <summary>Reads tokens until <paramref name="count"/> are available from the look-ahead token on; false if the text ends first.</summary>
        private bool Fill(int count)
        {
            while (m_buffer.Count < m_index + count && !m_sourceDone)
            {
                IToken token;
                m_reading = true;
                try
                {
                    token = GetNextToken();
                }
                finally
                {
                    m_reading = false;
                }

                if (token == null)
                {
                    m_sourceDone = true;
                }
                else
                {
                    m_buffer.Add(token);
                }
            }

            return m_buffer.Count >= m_index + count;
        }
    }
}
