/*
 * Holds a string together with two position-sorted lists: formattings, which cover character
 * ranges, and zero-length tags, which mark positions. Parse reads SearchML XML into these lists by
 * appending each element's text to a buffer and recording ranges and tags at the buffer's current
 * length; buildSml goes the other way by walking enumerateEntities, which merges both lists in
 * position order. Replace, addFormat and addTag edit the text or lists while keeping both lists
 * sorted, so that no formatting spans a tag position. expandTags inserts each tag's equivText and
 * shifts everything after it, and shrinkTags removes that text again, so shrinking is meant to
 * follow an expansion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using BridaVel.Utilities.CSharp.Common.Extensions;

namespace BridaVel.SearchML
{
	/// <summary>
	/// A string enhanced with a collection of formatting data and tag information.
	/// </summary>
	[Serializable]
	public class SmlText
	{
		/// <summary>
		/// Set by expandTags() and cleared by shrinkTags(); expandAndRemoveTags leaves it
		/// unchanged, and Clone does not copy it.
		/// </summary>
		private bool mTagsExpanded;
		/// <summary>
		/// Can become null through the plain-text constructors; Length guards against that, but
		/// most editing methods dereference it.
		/// </summary>
		private string mPlainText = string.Empty;
		/// <summary>
		/// Kept in start order; enumerateEntities, getTagsInRange-style early exits and the binary
		/// searches all depend on that ordering.
		/// </summary>
		private List<SmlFormatting> mFormatting = new List<SmlFormatting>();
		/// <summary>
		/// Kept in Position order. Tags have zero length and sit between characters, before the
		/// character at Position.
		/// </summary>
		private List<SmlTag> mTags = new List<SmlTag>();

		/// <summary>
		/// Initializes a new instance of <see cref="SmlText"/>.
		/// </summary>
        internal SmlText()
        {

        }

        

		/// <summary>
		/// Initializes a new instance of <see cref="SmlText"/> with the text supplied.
		/// </summary>
		/// <param name="text">The text to wrap.</param>
		/// <param name="plainText">A value indicating if the text is plain text.</param>
		public SmlText(string text, bool plainText)
		{
			// Plain text is stored exactly as given, with no formatting or tags.
			if (plainText)
				mPlainText = text;
			else
			{
				// Auto conformance lets a fragment with several top-level nodes, or bare text, be
				// parsed without a single root element.
				using (XmlReader reader = getSmlXmlReader(text))
				{
					// Parse fills mPlainText, mFormatting and mTags in one pass.
					Parse(reader);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of <see cref="SmlText"/> with the text supplied.
		/// </summary>
		/// <param name="input">The input stream containing the sml.</param>
		/// <param name="plainText">A value indicating if the text is plain text.</param>
		public SmlText(Stream input, bool plainText)
		{
            // Disposing the StreamReader also closes the input stream by default, while the XML
            // branch leaves the stream open because XmlReaderSettings does not close input unless
            // CloseInput is set.
            if (plainText)
            {
                using (StreamReader sr = new StreamReader(input))
                {
                    mPlainText = sr.ReadToEnd();
                }
            }
            else
            {
                // Same Auto conformance as getSmlXmlReader, so root-less fragments are accepted.
                XmlReaderSettings set = new XmlReaderSettings();
                set.ConformanceLevel = ConformanceLevel.Auto;
                using (XmlReader reader = XmlReader.Create(input, set))
                {
                    Parse(reader);
                }
            }
		}

		#region Properties
		/// <summary>
		/// Gets the length of the plain text part of this object.
		/// </summary>
		public int Length
		{
            get
            {
                // mPlainText can be null when the plain-text constructor was given null.
                if (mPlainText == null)
                    return 0;
                else
                    return mPlainText.Length;
            }
		}

		/// <summary>
		/// Gets the plain text that this object is wrapping.
		/// </summary>
		public string plainText
		{
			get { return mPlainText; }
		}

		/// <summary>
		/// Gets the SearchML version of the text.
		/// </summary>
		public string smlText
		{
			get 
			{
				// The XML is rebuilt on each access, so repeated reads repeat the whole
				// serialization.
				return buildSml();
			}
		}

		/// <summary>
		/// Gets the formatting information list.
		/// </summary>
		public IList<SmlFormatting> Formatting
		{
			// Returns the internal list itself, so changes made through it skip the splitting and
			// ordering that addFormat performs.
			get { return mFormatting; }
		}

		/// <summary>
		/// Gets the tag information.
		/// </summary>
		public IList<SmlTag> Tags
		{
			// Returns the internal list; inserting out of Position order breaks the merging in
			// enumerateEntities and the early exit in getTagsInRange.
			get { return mTags; }
		}

		/// <summary>
		/// Gets <see langword="true"/> if the tags have been expanded into their equivalent text; 
		/// otherwise <see langword="false"/>.
		/// </summary>
		public bool tagsExpanded
		{
			get { return mTagsExpanded; }
		}
		#endregion

		/// <summary>
		/// Gets a copy of this <see cref="SmlText"/>.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public SmlText Clone()
		{
			// The parameterless constructor leaves both lists empty, so the clone only gets the
			// copies added below.
			SmlText cloned = new SmlText();
			cloned.mPlainText = mPlainText;
			// Each formatting and tag is cloned so that later position shifts on the copy do not
			// move entities in this instance.
			mFormatting.ForEach(delegate(SmlFormatting format)
			{
				cloned.mFormatting.Add(format.Clone());
			});
			mTags.ForEach(delegate(SmlTag tag)
			{
				cloned.mTags.Add(tag.Clone());
			});
			return cloned;
		}

		/// <summary>
		/// Expands the tags into their equivalent text keeping the tag itself for further reference.
		/// </summary>
		public void expandTags()
		{
			// The flag is set only here, after expansion has finished.
			expandTags(false);
			mTagsExpanded = true;
		}

		/// <summary>
		/// Expands the tags into their equivalent text removing the tag information after that.
		/// </summary>
		public void expandAndRemoveTags()
		{
			// Tags are cleared afterwards, so nothing is left to shrink and the flag is not set.
			expandTags(true);
		}

		/// <summary>
		/// Reverses the action of expanding by removing the equivalent text and restoring the tag positions.
		/// </summary>
		public void shrinkTags()
		{
			// Total length of equivalent text removed so far; each later tag and formatting moves
			// back by it. Example: tags expanded at 2 with "ab" and at 7 with "c" return to 2 and
			// 5, because the second tag is moved back by 2 before its own text is removed.
			int shift = 0;
			foreach (object entity in enumerateEntities())
			{
				if (entity is SmlTag)
				{
					SmlTag tag = entity as SmlTag;
					// The tag is moved back first so that its Position points at its own inserted
					// text in the already-shortened string.
					tag.Position -= shift;
					shift += shrinkTag(tag);
				}
				else if (entity is SmlFormatting)
				{
					SmlFormatting format = entity as SmlFormatting;
					// Formattings are only shifted and never shortened, so this relies on no
					// formatting covering inserted equivalent text.
					format.Shift(-shift);
				}
			}
			mTagsExpanded = false;
		}

		/// <summary>
		/// Adds a new arbitary format. If this sural format intercepts with other formats or tags, then it is split into 
		/// independent formats according to formatting rules.
		/// </summary>
		/// <param name="value">The formatting to add.</param>
		public void addFormat(SmlFormatting value)
		{
			// Splits the new range at every tag strictly inside it, then merges each piece into
			// the existing formattings separately.
			foreach (SmlFormatting split in getTagIndependentFormats(value))
			{
				insertTagIndependentFormat(split);
			}
		}

		/// <summary>
		/// Adds a new <see cref="SmlTag"/> and adjust the formatting information as needed. 
		/// </summary>
		/// <param name="tag">The tag to add.</param>
		public void addTag(SmlTag tag)
		{
			// split formatting containing positions (because a formatting shouldn't cover a tag)
			splitFormatContainingPosition(tag.Position);

			// add new tag to its correct position
			mTags.Insert(getTagInsertPos(tag), tag);
		}

		/// <summary>
		/// Enumerates the formatting tags in this collection.
		/// </summary>
		/// <param name="includeVoids">Set to <see langword="true"/> to include formattings representing 
		/// the area that doesn't have any.</param>
		/// <returns>An IEnumerable instance through which all the format tags can be enumerated.</returns>
		public IEnumerable<object> enumerateEntities(bool includeVoids = false)
		{
			// Both lists are merged in one pass; adding or removing list items while this
			// enumerator is live makes List's enumerator throw, although changing entities in
			// place is allowed.
			IEnumerator<SmlFormatting> formatEnum = mFormatting.GetEnumerator();
			IEnumerator<SmlTag> tagEnum = mTags.GetEnumerator();
			bool formatsAvailable = formatEnum.MoveNext();
			bool tagsAvailable = tagEnum.MoveNext();
			// First position not yet covered by a yielded entity; used only when includeVoids is
			// set.
			int voidStart = 0;

			while (formatsAvailable || tagsAvailable)
			{
				// Formattings are drained while they start strictly before the next tag, so on
				// equal positions the tag comes first. Example: text of length 10, formatting 2..4
				// and a tag at 7 yield void 0..1, formatting 2..4, void 5..6, the tag and void
				// 7..9.
				while (formatsAvailable && (!tagsAvailable || formatEnum.Current.Start < tagEnum.Current.Position))
				{
					SmlFormatting current = formatEnum.Current;
					if (includeVoids)
					{
						if (voidStart < current.Start)
							yield return new SmlFormatting(voidStart, current.Start - 1, 
								State.None, State.None, State.None, State.None, null);
						// Gaps are emitted as formattings with every State set to None and no
						// colour.
						voidStart = current.End + 1;
					}
					yield return current;
					formatsAvailable = formatEnum.MoveNext();
				}
				if (tagsAvailable)
				{
					SmlTag current = tagEnum.Current;
					if (includeVoids)
					{
						if (voidStart < current.Start)
							yield return new SmlFormatting(voidStart, current.Start - 1,
                                State.None, State.None, State.None, State.None, null);
						// A tag has no length, so the uncovered area still begins at the tag's
						// position.
						voidStart = current.Start;
					}
					yield return current;
					tagsAvailable = tagEnum.MoveNext();
				}
			}

			// Covers the area after the last entity up to the end of the text.
			if (includeVoids && voidStart < Length)
			{
				yield return new SmlFormatting(voidStart, Length - 1, 
					State.None, State.None, State.None, State.None, null);
			}
		}

        /// <summary>
        /// Inserts the <paramref name="text"/> at the specified position.
        /// </summary>
        /// <param name="index">The insertion position.</param>
        /// <param name="text">The text to insert.</param>
        public void Insert(int index, string text)
        {
            // An insertion is a replacement of zero characters.
            Replace(index, 0, text);
        }

        /// <summary>
        /// Inserts the <paramref name="text"/> at the specified position.
        /// And applies given format if supplied.
        /// </summary>
        /// <param name="index">The insertion position.</param>
        /// <param name="text">The text to insert.</param>
        /// <param name="format">The format to apply to the text inserted.</param>
        public void Insert(int index, string text, SmlFormatting format)
        {
            // The formatting object is repositioned to the inserted text and stored as given, so
            // the caller's instance becomes part of this text.
            Replace(index, 0, text);
            // With empty text Replace changes nothing, and no formatting is added.
            if (!string.IsNullOrEmpty(text))
            {
                format.Start = index;
                format.Length = text.Length;
                addFormat(format);
            }
        }

		/// <summary>
		/// Replaces the string in this instance with the specified <paramref name="text"/>.
		/// </summary>
		/// <param name="index">The replacement position.</param>
		/// <param name="length">The length of the subtring being replaced in this instance.</param>
		/// <param name="text">The text to insert.</param>
		public void Replace(int index, int length, string text)
		{    
			// An index past the end is clamped, so such text is appended.
			int newIndex = index > mPlainText.Length ? mPlainText.Length : index;

			// Null or empty text returns without any change, so a call with empty text removes
			// nothing even when length is positive.
			if (!string.IsNullOrEmpty(text))
			{
				int newLength = text == null ? 0 : text.Length;
                // oldRange is the span being replaced and newRange the span the new text will
                // occupy; both start at the clamped index.
                ISmlRange oldRange = new TextRange { Start = newIndex, Length = length };
                ISmlRange newRange = new TextRange { Start = newIndex, Length = newLength };
                // Tags after newIndex up to oldRange.End are dropped, while a tag exactly at
                // newIndex stays before the new text. Example: index 3, length 2, text "abcd"
                // removes a tag at 4 and moves a tag at 6 to 8.
                removeTagsInRange(oldRange);
                shiftTagsBeyond(newIndex, newRange.Length - oldRange.Length);
                // Formattings are adjusted before the string is rebuilt, using ranges in the old
                // text's coordinates.
                modifyInterceptingFormats(oldRange, newRange);
				StringBuilder buff = new StringBuilder();
                if (newIndex > 0)
                    buff.Append(mPlainText.Substring(0, newIndex));
				buff.Append(text);
                // If index plus length reaches past the end, no suffix is kept.
                if ((oldRange.End + 1) < mPlainText.Length)
                    buff.Append(mPlainText.Substring(oldRange.End + 1));

				mPlainText = buff.ToString();
			}
        }

        /// <summary>
        /// Validates the passed sml text.
        /// </summary>
        /// <param name="text">the sml text to test.</param>
        /// <returns><see langword="true"/> if the passed string is a valid sml; otherwise <see langword="false"/>.</returns>
        public static bool Validate(string text)
        {
            // A null text makes StringReader throw here, outside the try, so null is not reported
            // as false.
            using (XmlReader reader = getSmlXmlReader(text))
            {
                try
                {
                    // Reading to the end makes the XmlReader check well-formedness; any exception
                    // counts as invalid.
                    while (reader.Read()) {}
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

		/// <summary>
		/// Gets the plain text version of the given sml.
		/// </summary>
		/// <param name="sml">The searchml text.</param>
		/// <returns>The plain text.</returns>
		public static string getPlainText(string sml)
		{
			// Parses the XML fully and then discards the formatting and tag lists.
			return new SmlText(sml, false).plainText;
		}

        /// <summary>
        /// Converts the text to Upper Case.
        /// </summary>
        public void UpperCase()
        {
            // Uses the current culture and leaves formatting and tag positions as they are.
            if (mPlainText != null)
                mPlainText = mPlainText.ToUpper();
        }
        /// <summary>
        /// Converts the text to Lower Case.
        /// </summary>
        public void LowerCase()
        {
            if (mPlainText != null)
                mPlainText = mPlainText.ToLower();
        }
        /// <summary>
        /// Converts the text to Sentence Case: 
        /// 'this is a sentence.' => 'This is a sentence.'.
        /// Actually the sentence case here converts the first letter to upper case and all the rest letters to lower case.
        /// </summary>
        /// <remarks>Doesn't take shortcuts like 'Mr.' and so into consideration.</remarks>
        public void ToSentenceCase()
        {
            if (!string.IsNullOrEmpty(mPlainText))
            {
                // Example: "hELLO wORLD" becomes "Hello world"; a one-character string is just
                // upper-cased.
                if (mPlainText.Length > 1)
		            mPlainText = string.Format("{0}{1}", Char.ToUpper(mPlainText[0]), mPlainText.Substring(1).ToLower());
                else
                    mPlainText = mPlainText.ToUpper();
            }


        }

        /// <summary>
        /// Gets the specified text saving all the formattings and removing tags.
        /// </summary>
        /// <param name="from">Start position of the substring.</param>
        /// <param name="length">The length of the substring.</param>
        /// <returns>An <see cref="SmlText"/> instance representing the specified text.</returns>
        public SmlText GetSection(int from, int length)
        {
            // Substring throws when from and length reach outside the text.
            ISmlRange range = new TextRange { Start = from, Length = length };
            SmlText text = new SmlText(mPlainText.Substring(from, length), true);
            // Every intercepting entity is cloned and moved into the section's coordinates, which
            // start at zero.
            foreach (object entity in enumerateEntities())
            {
                if ((entity as ISmlRange).Intercepts(range))
                {
                    if (entity is SmlTag)
                    {
                        SmlTag tag = (entity as SmlTag).Clone();
                        tag.Position -= from;
                        text.mTags.Add(tag);
                    }
                    else if (entity is SmlFormatting)
                    {
                        SmlFormatting format = (entity as SmlFormatting).Clone();

                        // Formattings are clipped to the section. Example: from 5 and length 4
                        // give range 5..8, so formatting 3..6 becomes 5..6 and then 0..1.
                        format.Start = Math.Max(format.Start, range.Start) - from;
                        format.End = Math.Min(format.End, range.End) - from;

                        text.mFormatting.Add(format); 
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Readers built here accept root-less fragments; the caller owns the returned reader and
        /// must dispose it.
        /// </summary>
        public static XmlReader getSmlXmlReader(string text)
        {
            XmlReaderSettings set = new XmlReaderSettings();
            set.ConformanceLevel = ConformanceLevel.Auto;
            return XmlReader.Create(new StringReader(text), set);
        }

        #region Private Methods
        /// <summary>
        /// Called by Replace before the string changes. Walks the formattings from the last one
        /// back, so RemoveAt never moves an entry that is still to be visited, and stops after the
        /// first RightPart result.
        /// </summary>
        private void modifyInterceptingFormats(ISmlRange oldRange, ISmlRange newRange)
        {
            int shift = newRange.Length - oldRange.Length;
            // Index of the next formatting to check; it counts down to zero.
            int loopControlIndex = mFormatting.Count - 1;
            bool found = false;
            while (loopControlIndex >= 0 && !found)
            {
                SmlFormatting format = mFormatting[loopControlIndex];
                switch (format.GetPosition(oldRange))
                {
                    case PartsPosition.LeftPart:
                        // The whole formatting moves by the change in length.
                        format.Shift(shift);
                        break;
                    case PartsPosition.LeftIncluded:
                        // Its start moves to just after the inserted text, while its end moves by
                        // the change in length.
                        format.Start = newRange.End + 1;
                        format.End += shift;
                        break;
                    case PartsPosition.Including:
                        // The formatting grows or shrinks by the change in length.
                        format.End += shift;
                        break;
                    case PartsPosition.IncludedRight:
                        // The formatting is cut back to end just before the edited span.
                        format.End = oldRange.Start - 1;
                        break;
                    case PartsPosition.LeftRight:
                        // The formatting is emptied, so the check below removes it.
                        format.Length = 0;
                        break;
                    case PartsPosition.RightPart:
                        found = true;
                        break;
                }
                // Formattings left with no length are removed, whatever case produced them.
                if (format.Length <= 0)
                    mFormatting.RemoveAt(loopControlIndex);
                --loopControlIndex;
            }
        }

        /// <summary>
        /// Shared by expandTags() and expandAndRemoveTags(); shift is the total equivalent text
        /// inserted so far.
        /// </summary>
        private void expandTags(bool remove)
        {
            int shift = 0;
            foreach (object entity in enumerateEntities())
            {
                if (entity is SmlTag)
                {
                    SmlTag tag = entity as SmlTag;
                    // The tag is moved past text inserted by earlier tags before its own text is
                    // inserted at that position.
                    tag.Position += shift;
                    shift += expandTag(tag);
                }
                else if (entity is SmlFormatting)
                {
                    SmlFormatting format = entity as SmlFormatting;
                    // A formatting that starts at a tag's position is enumerated after the tag, so
                    // it moves past that tag's inserted text.
                    format.Shift(shift);
                }
            }

            if (remove)
                mTags.Clear();
        }

        /// <summary>
        /// Mutates source while iterating: each tag strictly inside it yields a copy ending just
        /// before the tag, and source is then moved to start at the tag. getTagsInRange reads
        /// source lazily, so it sees each new start. Example: source 2..9 with a tag at 5 first
        /// yields a copy ending at 4.
        /// </summary>
        private IEnumerable<SmlFormatting> getTagIndependentFormats(SmlFormatting source)
        {
            foreach (SmlTag tag in getTagsInRange(source))
            {
                SmlFormatting split = source.Clone();
                split.End = tag.Position - 1;
                yield return split;
                source.Start = tag.Position;
            }
            // What remains of source after the last tag is yielded only if it still has length.
            if (source.Length > 0)
                yield return source;
        }

        private void insertTagIndependentFormat(SmlFormatting source)
        {
            // The comparer never returns 0, so BinarySearch always gives a negative complement;
            // the index found is the first existing formatting that is not RightPart of the
            // source.
            int insertPosition = ~mFormatting.BinarySearch(source, new SmlFormattingInterceptionBasedComparer());
            SmlFormatting format = null;
            List<SmlFormatting> intercepted = new List<SmlFormatting>(4);
            // Each consecutive existing formatting that intercepts source is taken out of the list
            // to be split and merged.
            while (insertPosition < mFormatting.Count &&
                source.Intercepts(format = mFormatting[insertPosition]))
            {
                intercepted.Add(format);
                mFormatting.RemoveAt(insertPosition);
            }
            SmlFormatting last = null;
            List<SmlFormatting> splits = new List<SmlFormatting>();
            // interceptFormats moves source's start forward or empties it as pieces are produced,
            // so by the end source holds only its part that extends past the last existing
            // formatting.
            foreach (SmlFormatting existing in intercepted)
            {
                foreach (SmlFormatting split in interceptFormats(source, existing))
                {
                    // Empty pieces are dropped, and adjacent pieces with the same format are
                    // merged into the previous one, which is already in splits.
                    if (split.Length > 0)
                        if (SmlFormatting.sameFormat(last, split))
                        {
                            last.End = split.End;
                        }
                        else
                        {
                            last = split;
                            splits.Add(split);
                        }
                }
            }
            // The rest of source is merged with the last piece or added after it.
            if (source.Length > 0)
            {
                if (SmlFormatting.sameFormat(last, source))
                    last.End = source.End;
                else
                    splits.Add(source);
            }
            // Pieces are produced in position order, so inserting them at the original position
            // keeps the list sorted.
            mFormatting.InsertRange(insertPosition, splits);
        }

        private IEnumerable<SmlFormatting> interceptFormats(SmlFormatting source, SmlFormatting target)
        {
            // Callers pass only formattings that intercept, so the default case throws.
            switch (target.GetPosition(source))
            {
                case PartsPosition.LeftIncluded:
                    return interceptLeftIncluded(source, target);
                case PartsPosition.Including:
                    return interceptIncludedIncluded(source, target);
                case PartsPosition.IncludedRight:
                    return interceptIncludedRight(source, target);
                case PartsPosition.LeftRight:
                    return interceptLeftRight(source, target);
                default:
                    throw new Exception("Formats must intercept.");
            }
        }

        /// <summary>
        /// The part of source before target keeps source's format; the whole of target gets source
        /// applied on top. The source update after the last yield runs only when the caller
        /// enumerates to the end.
        /// </summary>
        private IEnumerable<SmlFormatting> interceptLeftRight(SmlFormatting source, SmlFormatting target)
        {
            SmlFormatting split = source.Clone();
            split.End = target.Start - 1;
            yield return split;

            split = target.Clone();
            // The split keeps all of target's range and only takes on source's format.
            split.Start = target.Start;
            split.End = target.End;
            split.applyFormat(source);
            yield return split;
            // Source continues right after target, so the next existing formatting sees only the
            // remaining part.
            source.Start = target.End + 1;
        }

        /// <summary>
        /// Target's part before source stays as it is; from source's start to target's end, target
        /// gets source applied.
        /// </summary>
        private IEnumerable<SmlFormatting> interceptIncludedRight(SmlFormatting source, SmlFormatting target)
        {
            SmlFormatting split = target.Clone();
            split.End = source.Start - 1;
            yield return split;

            split = target.Clone();
            split.Start = source.Start;
            split.applyFormat(source);
            yield return split;
            // Moves source past target so it covers only what follows.
            source.Start = target.End + 1;
        }

        /// <summary>
        /// Source's part before target, then target up to source's end with source applied, then
        /// target's rest unchanged.
        /// </summary>
        private IEnumerable<SmlFormatting> interceptLeftIncluded(SmlFormatting source, SmlFormatting target)
        {
            SmlFormatting split = source.Clone();
            split.End = target.Start - 1;
            yield return split;

            split = target.Clone();
            split.End = source.End;
            split.applyFormat(source);
            yield return split;

            split = target.Clone();
            split.Start = source.End + 1;
            yield return split;
            // Source is fully used, so the caller adds no leftover piece.
            source.Length = 0;
        }

        /// <summary>
        /// Target is cut into three parts: before source, the span of source with source applied,
        /// and after source. Empty outer parts are dropped by insertTagIndependentFormat.
        /// </summary>
        private IEnumerable<SmlFormatting> interceptIncludedIncluded(SmlFormatting source, SmlFormatting target)
        {
            SmlFormatting split = target.Clone();
            split.End = source.Start - 1;
            yield return split;

            split = target.Clone();
            split.Start = source.Start;
            split.End = source.End;
            split.applyFormat(source);
            yield return split;

            split = target.Clone();
            split.Start = source.End + 1;
            yield return split;
            // Source is fully used, so the caller adds no leftover piece.
            source.Length = 0;
        }

        /// <summary>
        /// Returns the number of characters inserted, which the caller adds to the shift for later
        /// entities.
        /// </summary>
        private int expandTag(SmlTag tag)
        {
            if (!string.IsNullOrEmpty(tag.equivText))
            {
                // The tab placeholder is turned into a real tab before insertion, and shrinkTag
                // converts it the same way to find the length.
                string equivText = tag.equivText.Replace(SmlElementName.Tab, "\t");
                mPlainText = mPlainText.Insert(tag.Position, equivText);
                return equivText.Length;
            }
            return 0;
        }

        private int shrinkTag(SmlTag tag)
        {
            if (!string.IsNullOrEmpty(tag.equivText))
            {
                int length = tag.equivText.Replace(SmlElementName.Tab, "\t").Length;
                // This removes the equivalent text's converted length, the same text that
                // expansion inserted.
                mPlainText = mPlainText.Remove(tag.Position, length);
                // Returns the removed length, which shrinkTags adds up to move later tags and
                // formattings back.
                return length;
            }
            return 0;
        }

        /// <summary>
        /// The reader is advanced explicitly only in the else branch, because ReadContentAsString
        /// and ReadElementContentAsString already move past the node they read; calling Read after
        /// them would skip a node.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            StringBuilder content = new StringBuilder();
            bool success = reader.Read();
            while (success)
            {
                // Other elements fall through to Read, so their markup is dropped but their text
                // still reaches the plain text.
                if (reader.NodeType == XmlNodeType.Element && isSmlElement(reader.Name))
                {
                    parseSmlElement(reader, content);
                }
                else if (reader.NodeType == XmlNodeType.Text || 
                        reader.NodeType == XmlNodeType.Whitespace)
                {
                    content.Append(reader.ReadContentAsString());
                }
                else
                    success = reader.Read();
            }
            // Text from every text, whitespace and SML element node, in document order, becomes
            // the plain text.
            mPlainText = content.ToString();
        }

        /// <summary>
        /// Positions come from content.Length, which is the plain-text length reached so far.
        /// </summary>
        private void parseSmlElement(XmlReader reader, StringBuilder content)
        {
            if (SmlElementName.FormatingTag.Equals(reader.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                // End is set once the element's text is known. Example: with "ab" already read and
                // element text "cd", the range becomes 2..3.
                SmlFormatting format = new SmlFormatting(content.Length, -1,
                    getStateValue(reader.GetAttribute(SmlElementName.Bold)),
                    getStateValue(reader.GetAttribute(SmlElementName.Italics)),
                    getStateValue(reader.GetAttribute(SmlElementName.Underlined)),
                    getStateValue(reader.GetAttribute(SmlElementName.Strikeout)), null);
                format.SpellError = getStateValue(reader.GetAttribute(SmlElementName.SpellError));
                format.Selected = getStateValue(reader.GetAttribute(SmlElementName.Selected)) == State.On;

                int colorvalue;
                // Colours are integer ARGB values; missing or non-numeric values leave the colour
                // unset.
                if (int.TryParse(reader.GetAttribute(SmlElementName.Color), out colorvalue))
                    format.Color = Color.FromArgb(colorvalue);
                if (int.TryParse(reader.GetAttribute(SmlElementName.BackColor), out colorvalue))
                    format.BackColor = Color.FromArgb(colorvalue);

                ScriptType st = ScriptType.None;
                // TryParse accepts enum names or numbers, and buildSml writes numbers; on failure
                // st is reset to None.
                Enum.TryParse<ScriptType>(reader.GetAttribute(SmlElementName.Script), out st);
                format.Script = st;

                // ReadElementContentAsString throws when the element has child elements, so
                // formatting elements can hold only text.
                content.Append(reader.ReadElementContentAsString());
                format.End = content.Length - 1;
                // Empty elements and elements without any format are not kept.
                if (format.Length > 0 && format.hasFormat())
                    mFormatting.Add(format);
            }
            else    // Tag element
            {
                // A tag is a zero-length position at the current content length; any text inside
                // the element is appended after it as ordinary plain text.
                SmlTag t = new SmlTag
                {
                    Position = content.Length,
                    Type = reader.GetAttribute(SmlElementName.Type),
                    Format = reader.GetAttribute(SmlElementName.Format),
                    Content = reader.GetAttribute(SmlElementName.Content),
                    equivText = reader.GetAttribute(SmlElementName.EquivText),
                    IsFormatting = (getStateValue(reader.GetAttribute(SmlElementName.T)) != State.On),
                    Display = reader.GetAttribute(SmlElementName.TagDisplay),
                    Key = reader.GetAttribute(SmlElementName.Key)
                };
                mTags.Add(t);
                content.Append(reader.ReadElementContentAsString());
            }
        }

        /// <summary>
        /// Missing or empty means None, On in any letter case means On, and any other value means
        /// Off.
        /// </summary>
        private State getStateValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return State.None;
            if (!SmlElementName.On.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                return State.Off;
            return State.On;
        }

        private bool isSmlElement(string name)
        {
            return	SmlElementName.FormatingTag.Equals(name, StringComparison.InvariantCultureIgnoreCase) ||
                    SmlElementName.T.Equals(name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns an empty string when the text is empty, even when tags exist.
        /// </summary>
        private string buildSml()
        {
            StringBuilder buff = new StringBuilder(Length);
            if (Length > 0)
            {
                XmlWriterSettings set = new XmlWriterSettings();
                // Fragment conformance allows text and several elements at the top level.
                set.ConformanceLevel = ConformanceLevel.Fragment;
                using (XmlWriter writer = XmlWriter.Create(buff, set))
                {
                    // First plain-text character not yet written; each entity writer first writes
                    // the text between this and its own start.
                    int lastposition = 0;
                    foreach (object current in enumerateEntities())
                    {
                        if (current is SmlFormatting)
                        {
                            SmlFormatting format = (current as SmlFormatting);
                            writeSmlFormatting(writer, lastposition, format);
                            lastposition = format.End + 1;
                        }
                        else if (current is SmlTag)
                        {
                            SmlTag tag = (current as SmlTag);
                            writeSmlTag(writer, lastposition, tag);
                            // A tag consumes no characters, so text resumes at its position.
                            lastposition = tag.Position;
                        }
                    }
                    // Writes the text after the last entity.
                    if (mPlainText.Length > lastposition)
                    {
                        writer.WriteString(mPlainText.Substring(lastposition, mPlainText.Length - lastposition));
                    }
                }
            }

            return buff.ToString();
        }

        private void writeSmlTag(XmlWriter writer, int last, SmlTag tag)
        {
            if (tag.Position > last)
            {
                // Writes plain text from last up to the tag's position.
                writer.WriteString(mPlainText.SafeSubstring(last, tag.Position - 1));
            }
            writer.WriteStartElement(SmlElementName.T);
            writeAttribute(writer, SmlElementName.Type, tag.Type);
            writeAttribute(writer, SmlElementName.Format, tag.Format);
            writeAttribute(writer, SmlElementName.Content, tag.Content);
            // Tabs in the equivalent text are written as spaces.
            writeAttribute(writer, SmlElementName.EquivText, tag.equivText?.Replace('\t', ' '));
            writeAttribute(writer, SmlElementName.TagDisplay, tag.Display);
            // The attribute is written only for non-formatting tags; getStateValue reads its
            // absence as a formatting tag.
            if (!tag.IsFormatting)
                writeAttribute(writer, SmlElementName.T, SmlElementName.On);

            writeAttribute(writer, SmlElementName.Key, tag.Key);

            writer.WriteEndElement();
        }

        private void writeSmlFormatting(XmlWriter writer, int last, SmlFormatting formatting)
        {
            if (formatting.Start > last)
            {
                // Writes the gap between the last written character and the formatting's start.
                writer.WriteString(mPlainText.SafeSubstring(last, formatting.Start - 1));
            }
            if (formatting.Length > 0)
            {
                writer.WriteStartElement(SmlElementName.FormatingTag);
                writeStyleAttribute(writer, SmlElementName.Bold, formatting.Bold);
                writeStyleAttribute(writer, SmlElementName.Italics, formatting.Italics);
                writeStyleAttribute(writer, SmlElementName.Underlined, formatting.Underlined);
                writeStyleAttribute(writer, SmlElementName.Strikeout, formatting.Strikeout);
                writeStyleAttribute(writer, SmlElementName.SpellError, formatting.SpellError);
                // Script is written as its numeric value and omitted for None.
                writeAttribute(writer, SmlElementName.Script, formatting.Script == ScriptType.None ? null : ((int)formatting.Script).ToString());
                writeStyleAttribute(writer, SmlElementName.Selected, formatting.Selected ? State.On : State.None);
                writeColorAttribute(writer, SmlElementName.Color, formatting.Color);
                writeColorAttribute(writer, SmlElementName.BackColor, formatting.BackColor);

                // The written span is clipped to the text length, and nothing is written when the
                // start lies past the end.
                if (formatting.Start < mPlainText.Length)
                    writer.WriteString(mPlainText.Substring(formatting.Start, 
                        (formatting.Start + formatting.Length) > mPlainText.Length ? 
                        mPlainText.Length - formatting.Start : formatting.Length));
                writer.WriteEndElement();
            }
        }

        private void writeAttribute(XmlWriter writer, string name, string value)
        {
            // Null or empty values are left out, so they parse back as missing.
            if (!string.IsNullOrEmpty(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }

        private void writeStyleAttribute(XmlWriter writer, string name, State value)
        {
            // None is left out, which Parse reads back as None.
            if (value != State.None)
            {
                writer.WriteAttributeString(name, 
                    value == State.On ? SmlElementName.On : SmlElementName.Off);
            }
        }

        private void writeColorAttribute(XmlWriter writer, string tag, Color? color)
        {
            // Colours are written as integer ARGB values, which Parse reads with Color.FromArgb;
            // unset and empty colours are left out.
            if (color.HasValue && color != Color.Empty && color != null)
            {
                writer.WriteAttributeString(tag, color.Value.ToArgb().ToString());
            }
        }

        private IEnumerable<SmlTag> getTagsInRange(ISmlRange range)
        {
            foreach (SmlTag tag in mTags)
            {
                // A tag exactly at range.Start is not included. The loop depends on mTags being
                // sorted and stops at the first tag past End.
                if (tag.Position > range.Start && tag.Position <= range.End)
                    yield return tag;
                else if (tag.Position > range.End)
                    break; // stop searching over
            }
        }

        private void removeTagsInRange(ISmlRange range)
        {
            // A zero-length range removes nothing, so a pure insertion never drops tags.
            if (range.Length > 0)
            {
                // Walks backwards so RemoveAt does not move entries still to be checked.
                for (int loopControl = mTags.Count - 1; loopControl >= 0; --loopControl)
                {
                    if (mTags[loopControl].Position > range.Start && mTags[loopControl].Position <= range.End)
                        mTags.RemoveAt(loopControl);
                }
            }
            
        }

        private void shiftTagsBeyond(int position, int delta)
        {
            foreach (SmlTag tag in mTags)
            {
                // Strictly greater, so a tag exactly at the edit position stays before the new
                // text.
                if (tag.Position > position)
                    tag.Position += delta;
            }
        }

        private void splitFormatContainingPosition(int position)
        {
            // The probe covers the single character at position; the comparer returns 0 for
            // anything other than LeftPart or RightPart, so a non-negative result is a formatting
            // touching that character.
            int formatIndex = mFormatting.BinarySearch(
                new SmlFormatting(position, position, State.None, State.None, State.None, State.None, null),
                new SmlFormattingComparer());
            if (formatIndex >= 0)
            {
                SmlFormatting format = mFormatting[formatIndex];
                // A formatting that already starts at position is left as is, since a tag may sit
                // at a formatting's start. Example: formatting 2..8 and a tag at 5 become 2..4 and
                // 5..8.
                if (position > format.Start)
                {
                    SmlFormatting split = format.Clone();
                    format.Start = position;
                    split.End = position - 1;
                    mFormatting.Insert(formatIndex, split);
                }
            }
        }

        private int getTagInsertPos(SmlTag tag)
        {
            // The comparer treats equal positions as smaller, so BinarySearch never matches and a
            // new tag goes after existing tags at the same position.
            return ~mTags.BinarySearch(tag, new SmlTagComparer());
        }
        #endregion

        #region Inner Classes
        /// <summary>
        /// Lightweight range for edits; a Length of 0 gives End = Start - 1, which makes the range
        /// empty.
        /// </summary>
        private class TextRange : ISmlRange
        {
            public int Start { get; set; }
            public int End { get { return Start + Length - 1; } }
            public int Length { get; set; }
        }

        private class SmlFormattingComparer : IComparer<SmlFormatting>
        {
            /// <summary>
            /// Returns 0 for any overlap, so BinarySearch can find a formatting containing a given
            /// character.
            /// </summary>
            public int Compare(SmlFormatting x, SmlFormatting y)
            {
                switch (x.GetPosition(y))
                {
                    case PartsPosition.RightPart:
                        return -1;
                    case PartsPosition.LeftPart:
                        return 1;
                }
                return 0;
            }
        }

        private class SmlFormattingInterceptionBasedComparer : IComparer<SmlFormatting>
        {
            /// <summary>
            /// Never returns 0, so BinarySearch always gives the complement of an insertion index.
            /// </summary>
            public int Compare(SmlFormatting x, SmlFormatting y)
            {
                if (x.GetPosition(y) == PartsPosition.RightPart)
                    return -1;
                else
                    return 1;
            }
        }

        private class SmlTagComparer : IComparer<SmlTag>
        {
            public int Compare(SmlTag x, SmlTag y)
            {
                // Never returns 0; equal positions count as smaller, so insertion goes after them.
                if (x.Position > y.Position)
                    return 1;
                else
                    return -1;
            }
        }
        #endregion
    }
}
