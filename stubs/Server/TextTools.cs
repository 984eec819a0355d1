// Stand-in for the MultiTrans server: splitting texts into sentences and words, and the word-level
// comparison behind its fuzzy matches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BridaVel.Utilities.CSharp.Common.Algorithms;

namespace MultiTrans.Server
{
    /// <summary>
    /// A word and where it starts in the text it was taken from.
    /// </summary>
    public class Word
    {
        public Word(string text, int start)
        {
            Text = text;
            Start = start;
        }

        public string Text { get; }
        public int Start { get; }
        public int End => Start + Text.Length - 1;
    }

    /// <summary>
    /// A sentence of a text, as an offset and a length.
    /// </summary>
    public class Sentence
    {
        public Sentence(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }
        public int Length { get; }
    }

    public static class TextTools
    {
        private static readonly Regex WordPattern = new Regex(@"[\p{L}\p{N}]+(?:['’\-][\p{L}\p{N}]+)*");
        private static readonly Regex SentencePattern = new Regex(@"\S.*?(?:[.!?…]+(?=\s|$)|$)", RegexOptions.Singleline);

        public static List<Word> Words(string text, int offset = 0, int length = -1)
        {
            var words = new List<Word>();
            var end = length < 0 ? text.Length : offset + length;
            for (var m = WordPattern.Match(text, offset); m.Success && m.Index + m.Length <= end; m = m.NextMatch())
            {
                words.Add(new Word(m.Value, m.Index));
            }
            return words;
        }

        /// <summary>
        /// Sentences end at ".", "!", "?" or "…" followed by a space or the end of the text; a text
        /// without words gives one sentence covering it all.
        /// </summary>
        public static List<Sentence> Sentences(string text)
        {
            var sentences = new List<Sentence>();
            foreach (Match m in SentencePattern.Matches(text))
            {
                sentences.Add(new Sentence(m.Index, m.Value.TrimEnd().Length));
            }
            if (sentences.Count == 0)
            {
                sentences.Add(new Sentence(0, text.Length));
            }
            return sentences;
        }

        public static StringComparer Comparer(bool caseSensitive)
        {
            return caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
        }

        /// <summary>
        /// Word-level edit distance between the stored words and the searched words; the score is
        /// the share of words left unchanged, e.g. one word replaced in six gives 5/6.
        /// </summary>
        public static float Compare(IList<Word> stored, IList<Word> searched, StringComparer comparer)
        {
            return EditDistance.Normalize(EditDistance.Between(stored.Select(w => w.Text).ToList(), searched.Select(w => w.Text).ToList(), comparer), stored.Count, searched.Count);
        }

        /// <summary>
        /// Start indexes in the words where the given words follow each other.
        /// </summary>
        public static List<int> FindRun(IList<Word> words, IList<Word> run, StringComparer comparer)
        {
            var found = new List<int>();
            if (run.Count == 0)
            {
                return found;
            }
            for (var start = 0; start + run.Count <= words.Count; start++)
            {
                var i = 0;
                while (i < run.Count && comparer.Equals(words[start + i].Text, run[i].Text))
                {
                    i++;
                }
                if (i == run.Count)
                {
                    found.Add(start);
                }
            }
            return found;
        }
    }
}
