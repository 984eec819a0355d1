/*
 * String helpers over searchml markup held in memory: a content check, and lookups of the tag just
 * before an index that tell whether a segment begins or ends inside an open r element.
 */
using System;
using System.Linq;
using Multitrans.Common;

namespace BridaVel.Utilities.CSharp
{
    public class SearchMlUtils
    {
        /// <summary>
        /// Checks for the four markers as plain substrings, without parsing; file holds the
        /// content, and the method does not change it.
        /// </summary>
        public static bool IsSearchMlFile(ref string file)
        {
            return file.Contains("<?xml") && file.Contains("<searchml") && file.Contains("<document") && file.Contains("<doc_content");
        }

        /// <summary>
        /// Returns the last complete &lt;...&gt; that ends before fisrtCharIdx, or empty when there
        /// is none. Example: in &lt;p&gt;&lt;r id='1'&gt;abc with index 13 at a, the '&gt;' at 12
        /// and the '&lt;' at 3 give &lt;r id='1'&gt;.
        /// </summary>
        public static string PreviousTag(string file, int fisrtCharIdx)
        {
            //For concordance hits, back up to opening tag
            if (fisrtCharIdx <= 0) return string.Empty;
            int start = fisrtCharIdx - 1;
            start = file.LastIndexOf('>', start);
            if (start < 0) return string.Empty;
            var endTag = start--;
            start = file.LastIndexOf('<', start);
            if (start < 0) return string.Empty;
            var startTag = start;
            return file.Substring(startTag, endTag - startTag + 1);
        }

        /// <summary>
        /// Returns the preceding tag only when it is &lt;r&gt; or an &lt;r ...&gt; that is not
        /// self-closing, and empty otherwise.
        /// </summary>
        public static string OpeningTag(string file, int segmentStart)
        {
            string tag = PreviousTag(file, segmentStart);
            if (string.Equals(tag, "<r>", StringComparison.Ordinal)) {
                return tag;
            }
            if (tag.StartsWith("<r ", StringComparison.Ordinal) && !isSelfClosingTag(tag)) {
                return tag;
            }
            return "";
        }

        /// <summary>
        /// Finds the first '&gt;' from index 2 and checks the char before it: &lt;r1/&gt; gives
        /// true.
        /// </summary>
        public static bool isSelfClosingTag(string ptag)
        {
            //Examples: <r1/>
            if (ptag.Length < 3) return false;

            bool b = false;
            int i = ptag.IndexOf('>', 2);
            if (i != -1 && ptag[i - 1] == '/')
            {
                b = true;
            }

            return b;
        }

        /// <summary>
        /// Uses the tag before the segment's end; if that tag opens an r element, returns
        /// &lt;/r&gt; to close it.
        /// </summary>
        public static string ClosingTag(string file, int segmentStart, int segmentLength)
        {
            string tag = PreviousTag(file, segmentStart + segmentLength);
            if (string.Equals(tag, "<r>", StringComparison.Ordinal)) {
                return "</r>";
            }
            if (tag.StartsWith("<r ", StringComparison.Ordinal) && !isSelfClosingTag(tag)) {
                return "</r>";
            }
            return "";
        }
    }
}
