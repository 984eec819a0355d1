using System;

namespace BridaVel.SearchML
{
	/// <summary>
	/// Holds the tag information.
	/// </summary>
    [Serializable]
    public class SmlTag : ISmlRange
    {
        /// <summary>
        /// Gets this object as a tag.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public SmlTag Clone()
        {
            // This is a shallow copy, which is enough because every field is a string or an int.
            return (SmlTag)this.MemberwiseClone();
        }

        #region Properties
        /// <summary>
        /// Gets the position where the tag applies.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets the type of the information being tagged.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets the formatting required for the information being tagged.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Gets the content (for multimedia data) of the tag.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets the display text used for the tag.
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// Gets the replacement text.
        /// </summary>
        public string equivText { get; set; }

        /// <summary>
        /// Gets a value indicating if the tag can be overlapped with other formattings.
        /// If set to <see langword="false"/>, then the tag is a container of other formattings.
        /// However, a non-formatting tag can contain nested formattings.
        /// </summary>
        public bool IsFormatting { get; set; }

        /// <summary>
        /// Gets a value indicating the group the tag belongs to.
        /// </summary>
        public string Key { get; set; }
        #endregion

        #region ISmlRange
        /// <summary>
        /// Gets the beginning index of this instance.
        /// </summary>
        public int Start
        {
            get { return Position; }
        }

        /// <summary>
        /// Gets the inclusive ending index of this instance.
        /// </summary>
        public int End
        {
            // Since Length is always 0, End is Position - 1. A tag is an empty range sitting
            // before the character at Position.
            get { return Position + Length - 1; }
        }

        /// <summary>
        /// Gets the length of this range.
        /// </summary>
        public int Length
        {
            // Tags never cover characters. Their text appears in the plain text only after
            // expansion.
            get { return 0; }
        }
        #endregion
    }

}
