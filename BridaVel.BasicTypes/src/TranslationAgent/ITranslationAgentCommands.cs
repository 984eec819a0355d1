/*
 * Commands the translation agent exposes to a document streamer through its
 * TranslationAgentCallback, for navigation, showing details and replacing.
 */
using System.Diagnostics.CodeAnalysis;

namespace BridaVel.BasicTypes.TranslationAgent
{
    public interface ITranslationAgentCommands
    {
        void Navigate(object destinationId);

        void NextParagraph();
        void PreviousParagraph();
        void NextSentence();
        void PreviousSentence();

        void ShowDetails();

        void Replace(); // Terminology, and Document
    }
}
