using System.Collections.Generic;

namespace BridaVel.Text
{
    /// <summary>
    /// Allows you to customize the implementation used to parse out tokens allowed for 
    /// a source text construction within a term.
    /// </summary>
    public interface ITokenizer
    {
        /// <summary>
        /// Should yield the tokens within the first token, using the formatting used to represent text 
        /// in source (eg Strings, ToItemConstructors)
        /// </summary>
        IEnumerable<Token> Tokenize(Token token);
    }

    /// <summary>
    /// Allows you to customize the implementation used to tokenize a Term's source text. This
    /// allows you to determine what makes for a valid term construction.
    /// </summary>
    public interface ITokenizerFactory
    {
        /// <summary>
        /// Creates an ITokenizer for the language.
        /// </summary>
        /// <param name="language">LCID of the tokenizer to create.</param>
        ITokenizer Create(string language);
    }
}
