/*
 * Returns the single shared stateless SpellCheckTokenizer, whatever language is asked for.
 */
namespace BridaVel.Text
{
    public class SpellCheckTokenizerFactory : ITokenizerFactory
    {
        private static readonly SpellCheckTokenizer mTokenizer = new SpellCheckTokenizer();

        public ITokenizer Create(string language)
        {
            // currently ignoring language.
            return mTokenizer;
        }
    }
}
