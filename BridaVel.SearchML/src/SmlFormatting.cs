using System;
using System.Drawing;
using System.Collections.Generic;

namespace BridaVel.SearchML
{
    /// <summary>
    /// Position codes pack the start point's position in the low four bits and the end point's
    /// position in the next four, so each result matches one of the combined Position constants.
    /// </summary>
    internal static class ISmlRangeExtensions
    {
        /// <summary>
        /// Get position of offset value relative to ISmlRange instance
        /// </summary>
        public static int GetPosition(this ISmlRange target, int offset, bool empty = false)
        {
            // For a zero-length range the offset equals the target start only when it sits right
            // before the first point, so here that offset counts as Left rather than Included.
            if (empty)
            {
                if(offset > target.Start)
                {
                    return (offset <= target.End) ? Position.Included : Position.Right;
                }
                else return Position.Left;
            }
            else
            {
                if(offset >= target.Start)
                {
                    return (offset <= target.End) ? Position.Included : Position.Right;
                }
                else return Position.Left;
            }
        }

        /// <summary>
        /// Get position of other ISmlRange instance relative to target ISmlRange instance
        /// </summary>
        public static int GetPosition(this ISmlRange target, ISmlRange other)
        {
            if(other.Length == 0)
            {
                // A zero-length range has one point, so the same position is used for both halves;
                // for example an empty range at the target start gives BothLeft and does not
                // intercept.
                return GetPosition(target, other.Start, true) | (GetPosition(target, other.Start, true) << 4);
            }
            // When both ranges begin at the same offset, the start point is reported as Left,
            // which treats the target as open at its first point.
            if(target.Start == other.Start)
            {
                return Position.Left | (GetPosition(target, other.End) << 4);
            }
            return GetPosition(target, other.Start) | (GetPosition(target, other.End) << 4);
        }

        /// <summary>
        /// Returns true if target ISmlRange instance intercepts with other ISmlRange instance. Target range is considered to be open (i.e. first and last points are not included
        /// </summary>
        public static bool Intercepts(this ISmlRange target, ISmlRange other)
        {
            // Only the BothLeft and BothRight codes mean no overlap; any mixed code, such as
            // LeftRight for a range that covers the whole target, counts as an intercept.
            int pos = target.GetPosition(other);
            return pos != Position.BothLeft && pos != Position.BothRight;
        }
    }

    /// <summary>
    /// Contains elements and attribute names for SML-format. Also conversion of different formats is
    /// presented there.
    /// </summary>
    public static class SmlElementName
    {
        /// <summary>
        /// Returns css-format, that represents format in formatting
        /// </summary>
        public static string CssClasses(this SmlFormatting format)
        {
            var result = new List<string>();
            if (format.Bold == State.On) result.Add("bold");
            if (format.Italics == State.On) result.Add("italic");
            if (format.Underlined == State.On) result.Add("underlined");
            // Strikeout and the script positions use the x-mc-char prefixed class names, while
            // bold, italic and underlined use plain words.
            if (format.Strikeout == State.On) result.Add("x-mc-char-strike");
            if (format.Script == ScriptType.Subscript) result.Add("x-mc-char-subscript");
            if (format.Script == ScriptType.Superscript) result.Add("x-mc-char-superscript");
            return string.Join(" ", result);
        }

        /// <summary>
        /// Returns 3-character string, each character represents format
        /// of value in the following order: 'bold', 'italic', 'underlined'
        /// Uppercased character means value is on
        /// Lowercased character means value is off
        /// Repeated characters cannot occur
        /// Example: 'bIU' means Bold Off, Italic On, Underlined On
        /// </summary>
        public static string SmlFormatString(this SmlFormatting format)
        {
            // With none of the three values on, the result is the all-lowercase string, the same
            // as the general branch below would build.
            if (format.Bold != State.On && format.Italics != State.On && format.Underlined != State.On)
                return "biu";
            return (format.Bold == State.On ? "B" : "b")
                + (format.Italics == State.On ? "I" : "i")
                + (format.Underlined == State.On ? "U" : "u");
        }

        /// <summary>
        /// Element name for format
        /// </summary>
        public static readonly string FormatingTag = "r";
        /// <summary>
        /// Element name for bold on/off
        /// </summary>
        public static readonly string Bold = "b";
        /// <summary>
        /// Element name for italics on/off
        /// </summary>
        public static readonly string Italics = "i";
        /// <summary>
        /// Element name for underlined on/off
        /// </summary>
        public static readonly string Underlined = "u";
        /// <summary>
        /// Element name for strikeout on/off
        /// </summary>
        public static readonly string Strikeout = "s";
        /// <summary>
        /// Element name for spell error
        /// </summary>
        public static readonly string SpellError = "sperr";
        /// <summary>
        /// Element name for script positions
        /// </summary>
        public static readonly string Script = "script";
        /// <summary>
        /// Element name for color value
        /// </summary>
        public static readonly string Color = "c";
        /// <summary>
        /// Element name for background color value
        /// </summary>
        public static readonly string BackColor = "bg";
        /// <summary>
        /// Element name for marked up text value
        /// </summary>
        public static readonly string Selected = "hl";
        /// <summary>
        /// Text tag value
        /// </summary>
        public static readonly string T = "t";
        /// <summary>
        /// Attribute name for text value
        /// </summary>
        public static readonly string Content = "content";
        public static readonly string Type = "type";
        public static readonly string Format = "format";
        public static readonly string EquivText = "equivText";

        public static readonly string On = "on";
        public static readonly string Off = "off";

        public static readonly string TagDisplay = "display";
        public static readonly string Key = "key";
        public static readonly string Tab = "\\t";
    }

    /// <summary>
    /// Represents a formatting attributes, that has to be applied to a range of text.
    /// </summary>
    public class SmlFormatting : ISmlRange
    {
        public SmlFormatting()
        { }

        public SmlFormatting(
            int start, int end,
            State bold = State.None,
            State italics = State.None,
            State underlined = State.None,
            State strikeout = State.None,
            Color? color = default(Color?))
        {
            Start = start;
            End = end;
            Bold = bold;
            Italics = italics;
            Underlined = underlined;
            Strikeout = strikeout;
            Color = color;
        }

        /// <summary>
        /// The length is converted to an inclusive end: start 5 and length 3 give End 7.
        /// </summary>
        public SmlFormatting(int start, int length, Color color)
            : this(start, start + length - 1, State.None, State.None, State.None, State.None, color)
        { }

        /// <summary>
        /// Start point
        /// </summary>
        public int Start
        {
            get;
            set;
        }

        /// <summary>
        /// End point
        /// </summary>
        public int End
        {
            get;
            set;
        }

        /// <summary>
        /// Length of the range, including start and end points. 
        /// Length = End - Start + 1.
        /// </summary>
        public int Length
        {
            get
            {
                // Start and End are both inclusive, so Start 2 and End 4 give a length of 3, and
                // End = Start - 1 gives a length of 0.
                return End - Start + 1;
            }
            set
            {
                End = Start + value - 1;
            }
        }

        /// <summary>
        /// Status of Bold font
        /// </summary>
        public State Bold
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Italics font
        /// </summary>
        public State Italics
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Underlined font
        /// </summary>
        public State Underlined
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Strikeout font
        /// </summary>
        public State Strikeout
        {
            get;
            set;
        }

        /// <summary>
        /// Status of SpellError format
        /// </summary>
        public State SpellError
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Script format
        /// </summary>
        public ScriptType Script
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Color format
        /// </summary>
        public Color? Color
        {
            get;
            set;
        }

        /// <summary>
        /// Status of BackColor format
        /// </summary>
        public Color? BackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Status of Selected format
        /// </summary>
        public bool Selected
        {
            get;
            set;
        }

        /// <summary>
        /// Determines, that the selected text fragment has both borders.
        /// Value is true if the end point is not less than the start point, or false otherwise.
        /// </summary>
        public bool Closed
        {
            get
            {
                // A zero-length range (End = Start - 1) is not closed.
                return End >= Start;
            }
        }

        /// <summary>
        /// Determines, that there is any format value applied on the selected text fragment
        /// </summary>
        public bool hasFormat()
        {
            return  Bold == State.On
                 || Italics == State.On
                 || Underlined == State.On
                 || Strikeout == State.On
                 || SpellError == State.On
                 || Color != null
                 || BackColor != null
                 || Script != ScriptType.None;
        }
        
        /// <summary>
        /// Applies other format on the current object. Only non-zero (not None) values are applied
        /// </summary>
        public void applyFormat(SmlFormatting value)
        {
            // None means no change, so only the explicit On or Off values of the other format
            // overwrite the current ones.
            Bold = value.Bold != State.None ? value.Bold : Bold;
            Italics = value.Italics != State.None ? value.Italics : Italics;
            Underlined = value.Underlined != State.None ? value.Underlined : Underlined;
            Strikeout = value.Strikeout != State.None ? value.Strikeout : Strikeout;
            SpellError = value.SpellError != State.None ? value.SpellError : SpellError;
            Color = value.Color != null ? value.Color : Color;
            BackColor = value.BackColor != null ? value.BackColor : BackColor;
            Script = value.Script != ScriptType.None ? value.Script : Script;
            // Selected has no None state and is always copied, even when the other format leaves
            // it false.
            Selected = value.Selected;
        }

        /// <summary>
        /// Creates a copy of the current object
        /// </summary>
        /// <returns></returns>
        public virtual SmlFormatting Clone()
        {
            // MemberwiseClone is enough here because every field is a value type.
            return (SmlFormatting)MemberwiseClone();
        }

        public bool Contains(int index)
        {
            return index >= Start && index <= End;
        }

        public void Shift(int delta)
        {
            Start += delta;
            End += delta;
        }

        public static bool sameFormat(SmlFormatting a, SmlFormatting b)
        {
            // Start and End are not compared, so two ranges at different offsets with the same
            // attributes count as the same format.
            return a != null && b != null
                && a.Bold == b.Bold
                && a.Italics == b.Italics
                && a.Underlined == b.Underlined
                && a.Strikeout == b.Strikeout
                && a.SpellError == b.SpellError
                && a.Color == b.Color
                && a.BackColor == b.BackColor
                && a.Script == b.Script
                && a.Selected == b.Selected;
        }
    }
}
