/*
 * A document read paragraph by paragraph, whose paragraphs are replaced by translations, and which
 * reports its validity and its last error.
 */
using System.Collections.Generic;

namespace BridaVel.BasicTypes.Translation
{
    public interface IDocumentStreamer
    {
        string getDocumentName();

        string getOutputPath();

        string getNextParagraph();

        void replaceParagraph(ParagraphReplacement replacement);

        void setTerminology(IEnumerable<TranslatedTerm> terms);

        void Close();

        bool Valid();

        string getLastError();

        void duplicateSource();
    }
}
