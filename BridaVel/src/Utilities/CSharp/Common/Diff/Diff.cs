/*
 * Pairs an Operation with the text it covers, giving one step of a diff, and gives value equality
 * over both fields.
 */
using System;

namespace BridaVel.Utilities.CSharp.Common.Diff
{
    /// <summary>
    /// A single edit operation together with the text it applies to.
    /// </summary>
    public struct Diff : IEquatable<Diff>
    {
        public Diff(Operation operation, string Text)
        {
            mOperation = operation;
            mText = Text;
        }

        Operation mOperation;
        string mText;

        public Operation Operation { get { return mOperation; } }
        public string Text { get { return mText; } }

        public override string ToString()
        {
            // Newlines print as ¶, so a Diff shows on one line, for example Diff(Insert,"a¶b").
            string prettyText = Text.Replace('\n', '¶');
            return "Diff(" + Operation + ",\"" + prettyText + "\")";
        }

        public override bool Equals(object other)
        {
            // The as-cast to Diff? yields null for null or for any other type, so those compare
            // unequal.
            Diff? obj = other as Diff?;
            return obj != null && Equals(obj.Value);
        }

        public bool Equals(Diff other)
        {
            // Text is compared by string value, so separate but identical strings still match.
            return this.mOperation == other.mOperation && this.mText == other.mText;
        }

        public override int GetHashCode()
        {
            // Equal Diffs have equal fields, so XOR of the field hashes stays consistent with
            // Equals.
            return this.mOperation.GetHashCode() ^ this.mText.GetHashCode();
        }

        public static bool operator ==(Diff left, Diff right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Diff left, Diff right)
        {
            return !left.Equals(right);
        }
    }
}
