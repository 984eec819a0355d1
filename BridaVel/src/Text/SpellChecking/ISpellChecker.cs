using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace BridaVel.Text.SpellChecking
{
    /// <summary>
    /// Dispose releases the engine; SaveUserDictionaries keeps words added through AddWord.
    /// </summary>
    public interface ISpellCheckEngine : IDisposable
    {
        IEnumerable<LanguageDescription> Languages { get; }
        /// <summary>
        /// Spell checker for one language code from Languages.
        /// </summary>
        ISpellChecker this[string languageCode] { get; }
        void SaveUserDictionaries();
    }
    public interface ISpellChecker
    {
        LanguageDescription Description { get; }
        bool IsWordMisspelled(string word);
        List<string> GetSuggestions(string word);

        /// <summary>
        /// Performs a syntacitc spellchecking on sentence, checking contextual rules.
        /// </summary>
        /// Will miss errors as contexts that are legal sometimes are illegal depending on
        /// usage (&lt;A href='dfdf'&gt; vs &lt;A href='dfdf'&gt;&lt;font&gt;dfgfdg&lt;/font&gt;&lt;/A&gt;)
        List<MisspelledWord> SpellCheckSentence(string sentence);
        /// <summary>
        /// Changes the user dictionary, which persists only when the engine saves it.
        /// </summary>
        void AddWord(string word);
        void RemoveWord(string word);
    }
}
