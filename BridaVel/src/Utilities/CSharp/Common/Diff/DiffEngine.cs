using System;
using BridaVel.Utilities.CSharp.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace BridaVel.Utilities.CSharp.Common.Diff
{
    public partial class DiffEngine
    {
        /// <summary>
        /// Equal and Delete parts joined in order give originalText; Equal and Insert parts give
        /// modifiedText. Example: "abc" vs "abd" gives Equal "ab", Delete "c", Insert "d".
        /// </summary>
        public List<Diff> ComputeDiff(string originalText, string modifiedText)
        {
            var diffs = new List<Diff>();
            ComputeDiff(originalText, modifiedText, diffs);
            return diffs;
        }

        /// <summary>
        /// Appends to diffs instead of replacing it, so recursive halves write into one list in
        /// text order.
        /// </summary>
        private void ComputeDiff(string oldText, string newText, List<Diff> diffs)
        {
            // Check for equality (speedup).
            if (oldText == newText)
            {
                // Two empty inputs add nothing, so the result can be an empty list.
                if (!string.IsNullOrEmpty(oldText))
                {
                    diffs.Add(new Diff(Operation.Equal, oldText));
                }

                return;
            }

            if (string.IsNullOrEmpty(oldText))
            {
                // Just add some text (speedup).
                diffs.Add(new Diff(Operation.Insert, newText));
                return;
            }

            if (string.IsNullOrEmpty(newText))
            {
                // Just delete some text (speedup).
                diffs.Add(new Diff(Operation.Delete, oldText));
                return;
            }

            // Trim off common prefix (speedup).
            var commonlength = oldText.CommonPrefixLength(newText);
            string commonPrefix = null;
            string commonSuffix = null;

            if (commonlength != 0)
            {
                // The prefix is added before the middle is diffed, which keeps the list in text
                // order.
                commonPrefix = oldText.Substring(0, commonlength);
                diffs.Add(new Diff(Operation.Equal, commonPrefix));
                oldText = oldText.Substring(commonlength);
                newText = newText.Substring(commonlength);
            }

            // Trim off common suffix (speedup).
            commonlength = oldText.CommonSuffixLength(newText);
            if (commonlength != 0)
            {
                // The suffix is held back and appended only after the middle diffs.
                commonSuffix = oldText.Substring(oldText.Length - commonlength);
                oldText = oldText.Substring(0, oldText.Length - commonlength);
                newText = newText.Substring(0, newText.Length - commonlength);
            }

            // One side may be empty here: "ab" vs "abb" leaves "" and "b", which the containment
            // check below handles.
            ComputePreOptimizedDiff(oldText, newText, diffs);

            // Add the suffix, if any, back to the diff.
            if (commonSuffix != null)
            {
                diffs.Add(new Diff(Operation.Equal, commonSuffix));
            }

            // Ensure the diffs are well-formed.
            MergeDiffs(diffs);
        }

        /// <summary>
        /// Handles cases that need no search: one text inside the other, or a one-character shorter
        /// text.
        /// </summary>
        private void ComputePreOptimizedDiff(string oldText, string newText, List<Diff> diffs)
        {
            // check if the short text is contained within the long text
            var longText = oldText.Length > newText.Length ? oldText : newText;
            // On equal lengths newText is taken as the long text and oldText as the short one.
            var shortText = oldText.Length > newText.Length ? newText : oldText;
            var i = longText.IndexOf(shortText, System.StringComparison.Ordinal);

            if (i != -1)
            {
                // Example: old "xabcy", new "abc" gives Delete "x", Equal "abc", Delete "y";
                // either outer part may be empty.
                var op = oldText.Length > newText.Length ? Operation.Delete : Operation.Insert;
                diffs.Add(new Diff(op, longText.Substring(0, i)));
                diffs.Add(new Diff(Operation.Equal, shortText));
                diffs.Add(new Diff(op, longText.Substring(i + shortText.Length)));
                return;
            }

            // A single character not found in the other text shares nothing with it, so replacing
            // the whole is the complete diff.
            if (shortText.Length == 1)
            {
                // Single character string.
                diffs.Add(new Diff(Operation.Delete, oldText));
                diffs.Add(new Diff(Operation.Insert, newText));
                return;
            }

            ComputeBisectDiff(oldText, newText, diffs);
        }

        /// <summary>
        /// On a split point, text1 is cut at x and text2 at y and each pair of halves is diffed;
        /// otherwise all of text1 is replaced by text2.
        /// </summary>
        private void ComputeBisectDiff(string text1, string text2, List<Diff> diffs)
        {
            // The two texts have no common prefix/suffix. Utilize the middle snake

            int x, y;

            if (TryFindOverlapUnsafe(text1, text2, out x, out y))
            {
                SplitAndRecurseDiff(text1, text2, x, y, diffs);
                return;
            }

            // No split point was found, replace the whole text
            diffs.Add(new Diff(Operation.Delete, text1));
            diffs.Add(new Diff(Operation.Insert, text2));
        }

        /// <summary>
        /// First-half diffs go into diffs, second-half diffs into their own list appended
        /// afterwards, which keeps the order even when both halves run in parallel.
        /// </summary>
        private void SplitAndRecurseDiff(string text1, string text2, int x, int y, List<Diff> diffs)
        {
            var diffsb = default(List<Diff>);

            // performance optimization
            if (Math.Min(x, y) < 100)
            {
                // Do both diffs serially.
                var text1A = text1.Substring(0, x);
                var text2A = text2.Substring(0, y);

                var text1B = text1.Substring(x);
                var text2B = text2.Substring(y);

                ComputeDiff(text1A, text2A, diffs);
                diffsb = ComputeDiff(text1B, text2B);
            }
            else
            {
                // The first action writes only to diffs, the second only to its own diffsb, so the
                // tasks share no list.
                Parallel.Invoke(
                    () =>
                    {
                        // Compute the diff of the first halves.
                        var text1A = text1.Substring(0, x);
                        var text2A = text2.Substring(0, y);
                        ComputeDiff(text1A, text2A, diffs);
                    },
                    () =>
                    {
                        // Compute the diff of the second halves.
                        var text1B = text1.Substring(x);
                        var text2B = text2.Substring(y);
                        diffsb = ComputeDiff(text1B, text2B);
                    });
            }

            // Parallel.Invoke returns only after both actions finish, so diffsb is set here.
            diffs.AddRange(diffsb);
        }

        /// <summary>
        /// Normalizes in place: each run of edits between equalities becomes at most one Delete
        /// then one Insert, text common to both moves into the neighbouring equalities, and
        /// adjacent equalities are joined. Example: Equal "a", Insert "b", Delete "c", Insert "d",
        /// Equal "e" becomes Equal "a", Delete "c", Insert "bd", Equal "e".
        /// </summary>
        private static void MergeDiffs(List<Diff> diffs)
        {
            // A trailing empty equality makes the loop flush the last run of edits; it is removed
            // again afterwards if still empty.
            diffs.Add(new Diff(Operation.Equal, string.Empty));
            int pointer = 0;
            int countDelete = 0;
            int countInsert = 0;
            string textDelete = string.Empty;  // Blank lines are meaningful.
            string textInsert = string.Empty;

            while (pointer < diffs.Count)
            {
                switch (diffs[pointer].Operation)
                {
                    case Operation.Insert:
                        countInsert++;
                        textInsert += diffs[pointer].Text; // we saw an insert
                        pointer++;
                        break;
                    case Operation.Delete:
                        countDelete++;
                        textDelete += diffs[pointer].Text; // we saw a delete
                        pointer++;
                        break;
                    case Operation.Equal:
                        // Upon reaching an equality, check for prior redundancies.
                        if (countDelete + countInsert > 1)
                        {
                            if (countDelete != 0 && countInsert != 0)
                            {
                                // Factor out any common prefixies.
                                var commonlength = textInsert.CommonPrefixLength(textDelete);
                                if (commonlength != 0)
                                {
                                    // i is the index just before the run of edits.
                                    var i = pointer - countDelete - countInsert - 1;
                                    if (i >= 0 && diffs[i].Operation == Operation.Equal)
                                    {
                                        // Example: Equal "x", Delete "ab", Insert "ac" moves "a"
                                        // into Equal "xa", leaving Delete "b", Insert "c".
                                        string s = diffs[i].Text + textInsert.Substring(0, commonlength);
                                        diffs[i] = new Diff(Operation.Equal, s);
                                    }
                                    else
                                    {
                                        diffs.Insert(0, new Diff(Operation.Equal, textInsert.Substring(0, commonlength)));
                                        // Every later item shifted right by one, so pointer
                                        // follows.
                                        pointer++;
                                    }

                                    textInsert = textInsert.Substring(commonlength);
                                    textDelete = textDelete.Substring(commonlength);
                                }

                                // Factor out any common suffix.
                                commonlength = textInsert.CommonSuffixLength(textDelete);
                                if (commonlength != 0)
                                {
                                    // The common suffix is prepended to the equality that ended
                                    // the run.
                                    string s = textInsert.Substring(textInsert.Length - commonlength) + diffs[pointer].Text;
                                    diffs[pointer] = new Diff(diffs[pointer].Operation, s);
                                    textInsert = textInsert.Substring(0, textInsert.Length - commonlength);
                                    textDelete = textDelete.Substring(0, textDelete.Length - commonlength);
                                }
                            }

                            // Delete the offending records and add the merged ones.
                            if (countDelete == 0)
                            {

                                diffs.SpliceIgnoreDeleted(pointer - countInsert, countDelete + countInsert, new Diff(Operation.Insert, textInsert));

                            }
                            else if (countInsert == 0)
                            {
                                diffs.SpliceIgnoreDeleted(pointer - countDelete, countDelete + countInsert, new Diff(Operation.Delete, textDelete));

                            }
                            else
                            {
                                diffs.SpliceIgnoreDeleted(pointer - countDelete - countInsert, countDelete + countInsert, new Diff(Operation.Delete, textDelete), new Diff(Operation.Insert, textInsert));

                            }

                            // Points just past the equality once the run shrinks to one item per
                            // kind present: 1 delete and 2 inserts ending at pointer 5 put the
                            // equality at 4, and pointer = 5 - 3 + 1 + 1 + 1 = 5.
                            pointer = pointer - countDelete - countInsert + (countDelete > 0 ? 1 : 0) +
                                      (countInsert > 0 ? 1 : 0) + 1;
                        }
                        else
                        {
                            // A lone edit needs no merging; only an equality directly before this
                            // one is joined, and pointer stays because the item at pointer was
                            // removed.
                            if (pointer != 0 && diffs[pointer - 1].Operation == Operation.Equal)
                            {
                                // Merge this equality with the previous one.
                                diffs[pointer - 1] = new Diff(
                                    Operation.Equal,
                                    diffs[pointer - 1].Text + diffs[pointer].Text);
                                diffs.RemoveAt(pointer);
                            }
                            else
                            {
                                pointer++;
                            }
                        }

                        countInsert = 0;
                        countDelete = 0;
                        textDelete = string.Empty;
                        textInsert = string.Empty;
                        break;
                }//switch
            }//while

            // If the dummy was merged into an earlier equality it added no text, so a nonempty
            // last item is kept.
            if (diffs[diffs.Count - 1].Text.Length == 0)
            {
                diffs.RemoveAt(diffs.Count - 1);  // Remove the dummy entry at the end.
            }

            // Second pass: look for single edits surrounded on both sides by equalities
            // which can be shifted sideways to eliminate an equality.
            // e.g: A<ins>BA</ins>C -> <ins>AB</ins>AC
            var changes = false;
            // Starting at 1 keeps pointer - 1 and pointer + 1 in range.
            pointer = 1;

            // Intentionally ignore the first and last element (don't need checking).
            while (pointer < diffs.Count - 1)
            {
                if (diffs[pointer - 1].Operation == Operation.Equal
                    && diffs[pointer + 1].Operation == Operation.Equal)
                {
                    // This is a single edit surrounded by equalities.

                    if (diffs[pointer].Text.EndsWith(diffs[pointer - 1].Text, System.StringComparison.Ordinal))
                    {
                        // Shift the edit over the previous equality.
                        string s = diffs[pointer - 1].Text + diffs[pointer].Text.Substring(0,
                            diffs[pointer].Text.Length - diffs[pointer - 1].Text.Length);
                        diffs[pointer] = new Diff(diffs[pointer].Operation, s);

                        s = diffs[pointer - 1].Text + diffs[pointer + 1].Text;
                        diffs[pointer + 1] = new Diff(Operation.Equal, s);
                        diffs.RemoveAt(pointer - 1);
                        changes = true;
                    }
                    else if (diffs[pointer].Text.StartsWith(diffs[pointer + 1].Text, System.StringComparison.Ordinal))
                    {
                        // Shift the edit over the next equality.
                        string s = diffs[pointer - 1].Text + diffs[pointer + 1].Text;
                        diffs[pointer - 1] = new Diff(Operation.Equal, s);
                        s = diffs[pointer].Text.Substring(diffs[pointer + 1].Text.Length) +
                            diffs[pointer + 1].Text;
                        diffs[pointer] = new Diff(diffs[pointer].Operation, s);
                        diffs.RemoveAt(pointer + 1);
                        changes = true;
                    }
                }

                pointer++;
            }

            // If shifts were made, the diff needs reordering and another shift sweep.
            if (changes)
            {
                // Shifts can leave neighbouring equalities or edits, so the whole pass repeats
                // until a sweep shifts nothing.
                MergeDiffs(diffs);
            }
        }

        /**
         * Reduce the number of edits by eliminating semantically trivial equalities.
         * @param diffs List of Diff objects
         */

        public void Cleanup(List<Diff> diffs)
        {
            var changes = false;
            var equalities = new Stack<int>();  // Stack of indices where equalities are found.
            string lastequality = null; // Always equal to diffs[equalities.peek()].text
            int pointer = 0;  // Index of current position.
            int pre_ins = 0;  // Number of characters that changed prior to the equality.
            int pre_del = 0;  // Number of characters that changed prior to the equality.
            int post_ins = 0;  // Number of characters that changed after the equality.
            int post_del = 0;  // Number of characters that changed after the equality.

            while (pointer < diffs.Count)
            {
                if (diffs[pointer].Operation == Operation.Equal)
                {
                    // Equality found.
                    equalities.Push(pointer);
                    pre_ins = post_ins;
                    pre_del = post_del;
                    post_ins = 0;
                    post_del = 0;
                    lastequality = diffs[pointer].Text;
                }
                else
                {
                    // an insertion or deletion
                    if (diffs[pointer].Operation == Operation.Insert)
                    {
                        post_ins += diffs[pointer].Text.Length;
                    }
                    else
                    {
                        post_del += diffs[pointer].Text.Length;
                    }

                    // an equality no longer than the edits on both sides is split
                    if (lastequality != null && lastequality.Length <= Math.Max(pre_ins, pre_del)
                             && lastequality.Length <= Math.Max(post_ins, post_del))
                    {
                        // duplicate record
                        diffs.Insert(equalities.Peek(), new Diff(Operation.Delete, lastequality));

                        // change second copy to insert
                        diffs[equalities.Peek() + 1] = new Diff(Operation.Insert, diffs[equalities.Peek() + 1].Text);

                        // throw away the equality we just deleted
                        equalities.Pop();

                        if (equalities.Count > 0)
                        {
                            // The equality before it is dropped as well, since the edits around it
                            // have changed.
                            equalities.Pop();
                        }

                        // After the increment below, scanning resumes just past the equality left
                        // on top, or at index 0 when none is left.
                        pointer = equalities.Count > 0 ? equalities.Peek() : -1;
                        post_ins = 0;
                        post_del = 0;
                        pre_ins = 0;
                        pre_del = 0;
                        lastequality = null;
                        changes = true;
                    }
                }
                pointer++;
            }

            // merge if made changes
            if (changes)
            {
                // The split leaves Delete/Insert pairs beside other edits, which MergeDiffs joins.
                MergeDiffs(diffs);
            }

            // Runs even when nothing was split.
            CleanupLossless(diffs);
        }

        /// <summary>
        /// Slides each lone edit between two equalities to the cut that SemanticScore rates best;
        /// the texts the diff yields stay the same.
        /// </summary>
        public void CleanupLossless(List<Diff> diffs)
        {
            for (var pointer = 1; pointer < diffs.Count - 1; pointer++)
            {
                if (diffs[pointer - 1].Operation == Operation.Equal)
                {
                    if (diffs[pointer + 1].Operation == Operation.Equal)
                    {
                        // This is a single edit surrounded by equalities.
                        var curr = diffs[pointer];
                        var prev = diffs[pointer - 1];
                        var next = diffs[pointer + 1];

                        // First, shift the edit as far left as possible.
                        var commonOffset = prev.Text.CommonSuffixLength(curr.Text);
                        // Example: Equal "The c", Insert "at c", Equal "ame." share " c", giving
                        // Equal "The", Insert " cat", Equal " came.".
                        if (commonOffset > 0)
                        {
                            var commonString = curr.Text.Substring(curr.Text.Length - commonOffset);
                            prev = new Diff(
                                prev.Operation,
                                prev.Text.Substring(0, (prev.Text.Length - commonOffset)));
                            curr = new Diff(
                                curr.Operation,
                                commonString + curr.Text.Substring(0, (curr.Text.Length - commonOffset)));
                            next = new Diff(
                                next.Operation,
                                commonString + next.Text);
                        }
                        var equality1 = prev;
                        var edit = curr;
                        var equality2 = next;

                        // Second, step character by character right, looking for the best fit.
                        var bestEquality1 = equality1.Text;
                        var bestEdit = edit.Text;
                        var bestEquality2 = equality2.Text;
                        var bestScore = SemanticScore(equality1.Text, edit.Text)
                            + SemanticScore(edit.Text, equality2.Text);

                        // The edit moves right while its first character matches the next
                        // equality's; in the example "The ", "cat ", "came." scores 2 + 2, ties
                        // the start and, being later, wins.
                        while (edit.Text.Length != 0 && equality2.Text.Length != 0
                            && edit.Text[0] == equality2.Text[0])
                        {
                            equality1 = new Diff(equality1.Operation, equality1.Text + edit.Text[0]);
                            edit = new Diff(edit.Operation, edit.Text.Substring(1) + equality2.Text[0]);
                            equality2 = new Diff(equality2.Operation, equality2.Text.Substring(1));

                            var score = SemanticScore(equality1.Text, edit.Text) +
                                           SemanticScore(edit.Text, equality2.Text);

                            // The >= encourages trailing rather than leading whitespace on edits.
                            if (score >= bestScore)
                            {
                                bestScore = score;
                                bestEquality1 = equality1.Text;
                                bestEdit = edit.Text;
                                bestEquality2 = equality2.Text;
                            }
                        }

                        // If the left boundary ends where it began, the list is left unchanged.
                        if (diffs[pointer - 1].Text != bestEquality1)
                        {
                            // We have an improvement, save it back to the diff.
                            if (bestEquality1.Length != 0)
                            {
                                diffs[pointer - 1] = new Diff(diffs[pointer - 1].Operation, bestEquality1);
                            }
                            else
                            {
                                diffs.RemoveAt(pointer - 1);
                                // The emptied equality is removed, and pointer steps back so it
                                // again names the edit.
                                pointer--;
                            }
                            diffs[pointer] = new Diff(diffs[pointer].Operation, bestEdit);
                            if (bestEquality2.Length != 0)
                            {
                                diffs[pointer + 1] = new Diff(diffs[pointer + 1].Operation, bestEquality2);
                            }
                            else
                            {
                                diffs.RemoveAt(pointer + 1);
                                pointer--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Built on first use; the false flag means no locking, so one engine must not score from
        /// several threads at once.
        /// </summary>
        private Lazy<Regex> mBlankLineEndRegex = new Lazy<Regex>(() => new Regex(@"\n\r?\n\Z"), false);
        private Lazy<Regex> mBlankLineStartRegex = new Lazy<Regex>(() => new Regex(@"\A\r?\n\r?\n"), false);


        /// <summary>
        /// Rates the cut between one and two from 0 to 6; higher is a more natural boundary. "end."
        /// and " next" score 3, "ab" and "cd" score 0.
        /// </summary>
        private int SemanticScore(string one, string two)
        {
            if (one.Length == 0 || two.Length == 0)
            {
                // Edges are the best.
                return 6;
            }

            // Each port of this function behaves slightly differently due to
            // subtle differences in each language's definition of things like
            // 'whitespace'.  Since this function's purpose is largely cosmetic,
            // the choice has been made to use each language's native features
            // rather than force total conformity.
            char char1 = one[one.Length - 1];
            char char2 = two[0];
            bool nonAlphaNumeric1 = !char.IsLetterOrDigit(char1);
            bool nonAlphaNumeric2 = !char.IsLetterOrDigit(char2);
            bool whitespace1 = nonAlphaNumeric1 && char.IsWhiteSpace(char1);
            bool whitespace2 = nonAlphaNumeric2 && char.IsWhiteSpace(char2);
            // Any whitespace control character counts, so '\t' also scores as a line break.
            bool lineBreak1 = whitespace1 && char.IsControl(char1);
            bool lineBreak2 = whitespace2 && char.IsControl(char2);
            // Matches text ending in a blank line, such as "a\n\n" or "a\n\r\n".
            bool blankLine1 = lineBreak1 && mBlankLineEndRegex.Value.IsMatch(one);
            bool blankLine2 = lineBreak2 && mBlankLineStartRegex.Value.IsMatch(two);

            if (blankLine1 || blankLine2)
            {
                // Five points for blank lines.
                return 5;
            }
            if (lineBreak1 || lineBreak2)
            {
                // Four points for line breaks.
                return 4;
            }
            if (nonAlphaNumeric1 && !whitespace1 && whitespace2)
            {
                // Three points for end of sentences.
                return 3;
            }
            if (whitespace1 || whitespace2)
            {
                // Two points for whitespace.
                return 2;
            }
            if (nonAlphaNumeric1 || nonAlphaNumeric2)
            {
                // One point for non-alphanumeric.
                return 1;
            }
            return 0;
        }
    }
}
