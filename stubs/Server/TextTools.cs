// Stand-in for the MultiTrans server: splitting texts into sentences and words, and the word-level
// comparison behind its fuzzy matches.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BridaVel.BasicTypes.Search;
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

    /// <summary>
    /// The outcome of comparing a stored sentence with a searched one.
    /// </summary>
    public class WordMatch
    {
        public float Score { get; set; }
        public int MatchedWords { get; set; }
        /// <summary>
        /// Steps that turn the stored sentence into the searched one; null when nothing differs.
        /// </summary>
        public FuzzyActions Actions { get; set; }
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
        public static WordMatch Compare(IList<Word> stored, IList<Word> searched, StringComparer comparer)
        {
            int n = stored.Count, m = searched.Count;
            var d = new int[n + 1, m + 1];
            for (var i = 0; i <= n; i++)
            {
                d[i, 0] = i;
            }
            for (var j = 0; j <= m; j++)
            {
                d[0, j] = j;
            }
            for (var i = 1; i <= n; i++)
            {
                for (var j = 1; j <= m; j++)
                {
                    var cost = comparer.Equals(stored[i - 1].Text, searched[j - 1].Text) ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }

            // Walks back from the end to list the steps, with positions in the searched words.
            var actions = new List<EditAction>();
            var matched = 0;
            int a = n, b = m;
            while (a > 0 || b > 0)
            {
                if (a > 0 && b > 0 && comparer.Equals(stored[a - 1].Text, searched[b - 1].Text) && d[a, b] == d[a - 1, b - 1])
                {
                    matched++;
                    a--;
                    b--;
                }
                else if (a > 0 && b > 0 && d[a, b] == d[a - 1, b - 1] + 1)
                {
                    actions.Add(new ReplaceAction(b - 1, searched[b - 1].Start, stored[a - 1].Text, searched[b - 1].Text));
                    a--;
                    b--;
                }
                else if (b > 0 && d[a, b] == d[a, b - 1] + 1)
                {
                    actions.Add(new InsertAction(b - 1, searched[b - 1].Start, searched[b - 1].Text));
                    b--;
                }
                else
                {
                    var charPosition = b < m ? searched[b].Start : (m > 0 ? searched[m - 1].End + 1 : 0);
                    actions.Add(new DeleteAction(b, charPosition, stored[a - 1].Text));
                    a--;
                }
            }
            actions.Reverse();

            FuzzyActions fuzzyActions = null;
            if (actions.Count > 0)
            {
                fuzzyActions = new FuzzyActions();
                fuzzyActions.AddRange(actions);
            }
            return new WordMatch
            {
                Score = EditDistance.Normalize(d[n, m], n, m),
                MatchedWords = matched,
                Actions = fuzzyActions
            };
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
