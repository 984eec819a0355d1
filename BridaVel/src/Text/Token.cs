/*
 * A value type that marks a span of a source string by start index and length without copying the
 * text. It offers equality, ordering, char indexing and enumeration over that span only. Position
 * is a free number: the span constructor sets it to the start index, the whole-string constructor
 * sets it to 0, and ReadXml sets it from "pos". WriteXml stores only the span text, so a token
 * read back has that text as its whole source and a StartIndex of 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BridaVel.Text
{
    public partial struct Token : IEquatable<Token>, IEquatable<string>,  IComparable<Token>, IEnumerable<char>, IXmlSerializable
    {
        int mLength;
        /// <summary>
        /// len of the string. unchanging regardless of whether this is a subspan
        /// </summary>
        public int Length { get { return mLength; } }
 
        int mSubstringIndex;
        /// <summary>
        /// poisition within the source string of the first character in this token
        /// </summary>
        public int StartIndex { get { return mSubstringIndex; } }

        string mSource;
        /// <summary>
        /// the original source string that we've provided a subset of
        /// </summary>
        public string SourceSegment { get { return mSource; } }

        int mPosition;
        /// <summary>
        /// anything you want to keep track of, index, or whatever
        /// </summary>
        public int Position { get { return mPosition; } }

        /// <summary>
        /// text.Length is read immediately, so text must not be null.
        /// </summary>
        public Token(string text)
        {
            mLength = text.Length;
            mSubstringIndex = 0;
            mSource = text;
            mPosition = 0;
        }

        public Token(string source, int index, int length)
        {
            // index may equal source.Length, which gives an empty token at the end of the source.
            if (index < 0 || index > source.Length) throw new ArgumentOutOfRangeException("index");
            if (index + length > source.Length) throw new ArgumentOutOfRangeException("length");

            mLength = length;
            mSubstringIndex = index;
            mSource = source;
            // Position starts as the offset into source, not 0.
            mPosition = index;
        }

        public override string ToString()
        {
            return SourceSegment.Substring(mSubstringIndex, Length);
        }
   
        #region equality comparison overloads etc.

        public override bool Equals(object obj)
        {
            if (!(obj is Token)) return false;
            return Equals((Token)obj);
        }

        public bool Equals(string other)
        {
            // A null string never equals a token; any other string is wrapped as a whole-string
            // token and compared as a Token.
            if (other == null) return false;
            Token otherToken = new Token(other);
            return Equals(otherToken);
        }

        /// <summary>
        /// Every operator routes through Equals, so a string compares the same on either side.
        /// </summary>
        public static bool operator ==(Token first, Token second) { return first.Equals(second); }
        public static bool operator ==(string first, Token second) { return second.Equals(first); }
        public static bool operator ==(Token first, string second) { return first.Equals(second); }

        public static bool operator !=(Token first, Token second) { return ! first.Equals(second); }
        public static bool operator !=(string first, Token second) { return ! second.Equals(first); }
        public static bool operator !=(Token first, string second) { return ! first.Equals(second); }

        /// <summary>
        /// Compare this instance with another Token by current culture's comparison.
        /// </summary>
        public int CompareTo(Token other) { return Compare(this, other, StringComparison.CurrentCulture); }

        /// <summary>
        /// Compare two Tokens using the given comparison type.
        /// </summary>
        public static int Compare(Token first, Token second, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            // Compares the shared prefix in place, and if it ties, the shorter token sorts first:
            // "cat" against "catalog" ties on three chars, then 3 - 7 gives -4.
            int minLength = Math.Min(first.Length, second.Length);
            int r = string.Compare(first.SourceSegment, first.mSubstringIndex, second.SourceSegment, second.mSubstringIndex, minLength, comparisonType);
            if (r == 0) r = first.Length - second.Length;
            return r;
        }

        public char this [int index]
        {
            get
            {
                // index is relative to the span: 0 is the token's first char, found at StartIndex
                // in the source.
                if (index < 0 || index >= Length) throw new ArgumentOutOfRangeException("index");
                return SourceSegment[mSubstringIndex + index];
            }
        }

        public IEnumerator<char> GetEnumerator()
        {
            // Walks only the span, from StartIndex up to but not including StartIndex + Length.
            int lastIndex = mSubstringIndex + Length;
            for (int index = mSubstringIndex; index < lastIndex; index++)
                yield return SourceSegment[index];
        }    

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public XmlSchema GetSchema() 
        {
            // IXmlSerializable allows null here when no schema is provided.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The stored text becomes the entire source, so the span covers all of it; int.Parse
            // throws if "pos" is missing or not a number.
            mSource = reader.GetAttribute("txt");
            mPosition = int.Parse(reader.GetAttribute("pos"));
            mSubstringIndex = 0; mLength = mSource.Length;
            // An empty element has no end tag, so ReadEndElement is called only for a non-empty
            // one.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if(! isEmpty) reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the span text, not the whole source, which is why ReadXml rebuilds a token
            // with StartIndex 0.
            writer.WriteAttributeString("txt", this.ToString());
            writer.WriteAttributeString("pos", Position.ToString());
        }

        #endregion
    }
}
