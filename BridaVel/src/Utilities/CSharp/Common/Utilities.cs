using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BridaVel.Utilities.CSharp.Common.Extensions;
using System.Security;
using System.ComponentModel;
using BridaVel.Utilities.CSharp.Common.Xliff.Enums;
using System.Xml;
using BridaVel.Utilities.CSharp;
using System.Diagnostics;

namespace BridaVel.Utilities.CSharp.Common
{
    /// <summary>
    /// This class includes various utilities that are independant of any project or context
    /// </summary>
    public sealed class Utilities
    {
        #region Enumerations
        internal enum XMLMode
        {
            xmUseAttributes = 1,
            xmUseElements = 2
        };
        #endregion

        #region Constants

        #region "Constant strings definitions"
        //FOR SQL QUERIES
        internal const string sFULL_DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";
        internal const string sDATE_FORMAT = "yyyy/MM/dd";
        #endregion
        /// <summary>
        /// Sentinel for "no date" in this library; QuoteIt and dtNotNull map DateTime.MinValue and
        /// DBNull onto it.
        /// </summary>
        public static readonly DateTime dtEMPTY_DATE = System.DateTime.Parse("1/1/1900");

        public static readonly DateTime dtDotNET_EMPTY_DATE = System.DateTime.MinValue;

        internal const int lHOUR_IN_SECONDS = 3600;
        internal const int l5_MINUTES_IN_SECONDS = 300;

        /// <summary>
        /// Inclusive range of UTF-16 code units checked by HasInuktitutChars; both ends fit in a
        /// char, which the assert there restates.
        /// </summary>
        private const Int32 INUK_START = 0x1400; //5120;
        private const Int32 INUK_END   = 0x167F; //5759;
        #endregion
        #region Functions

        //Convenient function to check if a particular object is included in an objects list
        //DON'T CASE the check is case insensetive
        public static bool IsObjectRequired(string objectName, string objectList)
        {
            //Optimize no list to include a single object or all objects at once
            if (string.IsNullOrEmpty(objectList) || string.Compare(objectList, "ALL", true) == 0)
                return true;

            //Split the objectList on comma
            string[] objectListArray = objectList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            //Remove any space in the object name
            //... done by trimming both names before the comparison

            //Check if the given object is required to be processed 
            return Array.FindIndex(objectListArray, (name => string.Compare(name.Trim(), objectName.Trim(), true) == 0)) >= 0;
        }


        /// <summary>
        /// Wraps the value in double quotes as is; embedded quotes are not escaped and null yields
        /// an empty pair of quotes.
        /// </summary>
        public static string QuoteIt(string sStringToQuote)
        {
            return "\"" + sStringToQuote + "\"";
        }
        public static string QuoteIt(long lToQuote)
        {
            return "\"" + lToQuote.ToString() + "\"";
        }
        public static string QuoteIt(System.DateTime dtToQuote)
        {
            // MinValue is folded into the 1900 sentinel first, so both "empty" dates print as ""
            // rather than a formatted date.
            if (dtToQuote == dtDotNET_EMPTY_DATE)
                dtToQuote = dtEMPTY_DATE;
            if (dtToQuote == dtEMPTY_DATE)
                return "\"\"";
            else
                return "\"" + dtToQuote.ToString(sFULL_DATE_FORMAT) + "\"";
        }
        public static string QuoteIt(bool bToQuote)
        {
            return "\"" + bToQuote.ToString() + "\"";
        }
        public static string SingleQuoteIt(string sStringToQuote)
        {
            return "'" + sStringToQuote + "'";
        }
        public static string SingleQuoteIt(long lToQuote)
        {
            return "'" + lToQuote.ToString() + "'";
        }
        /// <summary>
        /// Unlike QuoteIt, an empty date is not blanked here: MinValue becomes '1900/01/01
        /// 00:00:00' in the sentinel's own format.
        /// </summary>
        public static string SingleQuoteIt(System.DateTime dtToQuote)
        {
            if (dtToQuote == dtDotNET_EMPTY_DATE)
                dtToQuote = dtEMPTY_DATE;
            return "'" + dtToQuote.ToString(sFULL_DATE_FORMAT) + "'";
        }
        public static string SingleQuoteIt(bool bToQuote)
        {
            return "'" + bToQuote.ToString() + "'";
        }

        #region For Null conversion to .Net structures

        /// <summary>
        /// Only DBNull gets the default; a plain null goes to Convert, which yields MinValue rather
        /// than the 1900 sentinel.
        /// </summary>
        public static System.DateTime dtNotNull(object oField)
        {
            if (Convert.IsDBNull(oField))
                return dtEMPTY_DATE;
            else
                return (Convert.ToDateTime(oField));
        }
        public static long lNotNull(object oField)
        {
            if (Convert.IsDBNull(oField))
                return 0;
            else
                return Convert.ToInt64(oField);
        }
        public static int iNotNull(object oField)
        {
            if (Convert.IsDBNull(oField))
                return (0);
            else
                return Convert.ToInt32(oField);
        }
        public static string sNotNull(object oField)
        {
            if (Convert.IsDBNull(oField))
                return ("");
            else
                return Convert.ToString(oField);
        }
        public static bool bNotNull(object oField)
        {
            if (Convert.IsDBNull(oField))
                return (false);
            else
                return Convert.ToBoolean(oField);
        }

        #endregion

        #region Data Integrity Functions
        /// <summary>
        /// Strip a stirng from an unvalid XML caracters
        /// </summary>
        /// <param name="RawText"></param>
        /// <returns></returns>
        public static string PrepareTextForXML(string RawText)
        {
            // Null and empty both return an empty string, so callers never receive null.
            if (string.IsNullOrEmpty(RawText))
                return string.Empty;

            //Escape xml special character and then stripes all white spaces (\s) replacing each group or aggregation of white space by just one space
            return System.Text.RegularExpressions.Regex.Replace(SecurityElement.Escape(RawText), @"\s+", " ");
        }

        /// <summary>
        /// Change all strange apostrophes, quotation marks and dashes to their standardized value.
        /// </summary>
        /// <param name="sRawText"></param>
        /// <returns></returns>
        public static string StandardizeString(string sRawText)
        {
            //All the information can be found in http://www.fileformat.info/info/unicode/category/index.htm

            //Dashes
            //		\u00AD	SOFT HYPHEN
            //      \u02D7	MODIFIER LETTER MINUS SIGN
            //      \u0335	COMBINING SHORT STROKE OVERLAY
            //      \u0336	COMBINING LONG STROKE OVERLAY
            //		\u2010	HYPHEN
            //		\u2011	NON-BREAKING HYPHEN
            //		\u2013	EN DASH
            //		\u2014	EM DASH
            //		\u2015	HORIZONTAL BAR
            //      \u2043	HYPHEN BULLET
            //		\u207b	SUPERSCRIPT MINUS
            //		\u208b	SUBSCRIPT MINUS
            //		\u2212	MINUS SIGN
            //      \ufe58  SMALL EM DASH
            
            char[] Dashes = { '\u00AD', '˗', '̵', '̶', '‐', '‑', '‐', '–', '—', '―', '⁃', '⁻', '₋', '−', '﹘' };

            // QUOTES (SINGLE)
            //		\u02bc	MODIFIER LETTER APOSTROPHE
            //      \u055A  ARMENIAN APOSTROPHE
            //		\u2018	LEFT SINGLE QUOTATION MARK
            //		\u2019	RIGHT SINGLE QUOTATION MARK
            //		\u201b	SINGLE HIGH-REVERSED-9 QUOTATION MARK
            //      \uff07  FULLWIDTH APOSTROPHE

            char[] SingleQuotes = { '\u02bc', '\u055a', '\u2018', '\u2019', '\u201b', '\uff07' };
            

            // QUOTES (DOUBLE)
            //		\u201c	LEFT DOUBLE QUOTATION MARK
            //		\u201d	RIGHT DOUBLE QUOTATION MARK
            //		\u201f	DOUBLE HIGH-REVERSED-9 QUOTATION MARK
            //		\u275b	HEAVY SINGLE TURNED COMMA QUOTATION MARK ORNAMENT
            //		\u275c	HEAVY SINGLE COMMA QUOTATION MARK ORNAMEN
            //		\u275d	HEAVY DOUBLE TURNED COMMA QUOTATION MARK ORNAMENT
            //		\u275e	HEAVY DOUBLE COMMA QUOTATION MARK ORNAMENT
            //		\u301d	REVERSED DOUBLE PRIME QUOTATION MARK
            //		\u301e	DOUBLE PRIME QUOTATION MARK
            //      \uff02	FULLWIDTH QUOTATION MARK

            char[] DoubleQuotes = { '\u201C', '\u201D', '\u201F', '\u275B', '\u275C', 
                                    '\u275D', '\u275E', '\u301D', '\u301E', '\uff02' };

            //Normalize all dashes to '-', all apostrophes to \u0027, all quotation marks to \u0022

            StringBuilder sDirty = new StringBuilder(sRawText);
            // The builder above is created before this check; an empty or null input returns ""
            // here before any replacement runs.
            if (sRawText == null || sRawText.Length == 0)
                return "";
            
            {
                //step 1: Dashes
                for (int i = Dashes.GetLowerBound(0); i <= Dashes.GetUpperBound(0); ++i)
                {
                    // Each replacement scans the whole builder, so the cost is the number of
                    // listed characters times the text length.
                    sDirty.Replace(Dashes[i], '-');
                }
            }
            {
                // A single index serves both the apostrophe and the quotation-mark loops.
                int i;
                //step 2: Apostrophes
                for (i = SingleQuotes.GetLowerBound(0); i <= SingleQuotes.GetUpperBound(0); ++i)
                {
                    sDirty.Replace(SingleQuotes[i], '\'');
                }
                //step 3: Quotations Marks
                for (i = DoubleQuotes.GetLowerBound(0); i <= DoubleQuotes.GetUpperBound(0); ++i)
                {
                    sDirty.Replace(DoubleQuotes[i], '"');
                }
            }

            //remove all between char 0 and 8
            for (int i=0; i < sDirty.Length; ++i)
                if (sDirty[i] >= 0 && sDirty[i] < 9)
                    sDirty.Remove(i--, 1);
            // Control characters 0 to 8 are removed in the loop above; the index is decremented
            // after each removal so the character shifted into that slot is checked too.
            return sDirty.ToString();
        }

        public static bool IsNumeric(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;

            // Every character must be a number.
            foreach (char c in s)
            {
                // char.IsNumber also accepts non-ASCII digits and numeric symbols such as
                // superscripts, so a true result does not mean int.Parse will succeed.
                if (!char.IsNumber(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Return true if the string s valid contains a GUID, false otherwise
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsGUID(string s)
        {
            //Verify that the GUID represent a GUID at all
            Guid nGuid;
            // Null or malformed input returns false instead of throwing.
            return Guid.TryParse(s, out nGuid);
        }

        //Reflective

        public static object GetObjProperty(object Obj, string sPropName)
        {
            // Returns the value as a string despite the object return type; Find is
            // case-insensitive and returns null for an unknown name, so GetValue then throws.
            return Convert.ToString(TypeDescriptor.GetProperties(Obj).Find(sPropName, true).GetValue(Obj));
        }

        #endregion

        #region XML tools
        /// <summary>
        /// A child matched by the XPath wins over an attribute of the same name; null means neither
        /// exists.
        /// </summary>
        public static string getNodeValue(XmlNode node, string fieldName)
        {
            XmlNode item = node.SelectSingleNode(fieldName);
            if (item != null)
                return item.InnerText;

            // Attributes is null on non-element nodes, so this line throws for them.
            item = node.Attributes.GetNamedItem(fieldName);
            if (item != null)
                return item.Value;

            return null;
        }
        
        public static string xmlEscapeString(string value)
        {
            return SecurityElement.Escape(value);
        }
        #endregion

        public static Boolean HasInuktitutChars(String value)
        {
            Debug.Assert(INUK_START >= char.MinValue
                && INUK_START <= char.MaxValue
                && INUK_END >= char.MinValue
                && INUK_END <= char.MaxValue);
            // Throws on a null value; an empty string returns false.
            return value.Any(c => { Int32 val = c; return val >= INUK_START && val <= INUK_END; });
        }
        #endregion

    }
}
