/*
 * Splits a token's span into word tokens for spell checking. A word starts with a letter or digit,
 * may contain hyphens and apostrophes, and has trailing hyphens and apostrophes trimmed. Each
 * result keeps the original source string and offset.
 */
using System.Collections.Generic;

namespace BridaVel.Text
{
    public sealed class SpellCheckTokenizer : ITokenizer
    {
        public IEnumerable<Token> Tokenize(Token token)
        {
            int pos = token.StartIndex;
            int last = pos + token.Length;
            string input = token.SourceSegment;

            while (pos < last)
            {
                // Move past any whitespace or punctuation 
                while (pos < last && !char.IsLetterOrDigit(input[pos])) { pos++; }
                int tokenStart = pos;

                // find end of a word
                while (pos < last && (char.IsLetterOrDigit(input[pos]) ||
                                      input[pos] == '-' || input[pos] == '\''))
                    pos++;

                int tokenEnd = pos - 1;
                // For "rock'n'roll--," the scan stops at the comma, and this loop trims back to
                // "rock'n'roll".
                for (; tokenEnd > tokenStart && (input[tokenEnd] == '-' || input[tokenEnd] == '\''); tokenEnd--)
                {
                }
                // After trailing punctuation, tokenStart equals last and tokenEnd is last - 1, so
                // nothing is yielded.
                if (tokenEnd >= tokenStart)
                    yield return new Token(input, tokenStart, tokenEnd - tokenStart + 1);
                
                // Steps past the character that ended the word, which is never a word character,
                // or past last.
                pos++;
            }
        }
    }
}
