/*
 * Static helpers for SML markup. They split a string into tag and text tokens, classify and read
 * tags, extract plain text, repair markup and map offsets. getNextToken is the shared tokenizer:
 * every scanning method walks the input through it or through EnumerateTokens. There is no shared
 * state; callers pass the scan position by reference. The repair and normalizing paths keep only r
 * and t tags and never nest them in their output.
 */
using System.Collections.Generic;
using System.Text;
using System.Net;
using System;

namespace BridaVel.SearchML
{
    public class SmlParser
    {
        /// <summary>
        /// Split input value to tags and attributes.
        /// </summary>
        public static string getNextToken(string sxml, ref int index, int last)
        {
            int baseIndex = index;
            // Both index and last are inclusive. Once index is past last, null signals the end of
            // input.
            if (index <= last)
            {
                // A tag runs to the first '>'. If none appears by last, the token ends without
                // '>', which isInvalidTag later detects. Example: '<r>ab' from 0 gives '<r>', then
                // 'ab', and leaves index at 5.
                if (sxml[index] == '<')
                {
                    while (index <= last - 1 && sxml[index] != '>') index++;
                    // The pre-increment moves index past the '>' so the next call starts after it.
                    return sxml.Substring(baseIndex, ++index - baseIndex);
                }
                while (index <= last && sxml[index] != '<') index++;
                return sxml.Substring(baseIndex, index - baseIndex);
            }
            return null;
        }

        /// <summary>
        /// Lazy: tokens are produced only as the caller iterates, and the text is read only as far
        /// as iteration goes.
        /// </summary>
        public static IEnumerable<string> EnumerateTokens(string text, int first, int last)
        {
            var index = first;
            for (var next = getNextToken(text, ref index, last); next != null; next = getNextToken(text, ref index, last))
                yield return next;
        }

        public static bool isText(string text)
        {
            // Null and empty strings count as text here.
            return string.IsNullOrEmpty(text) || text[0] != '<';
        }

        public static bool isTag(string text)
        {
            var len = text?.Length ?? 0;
            return len >= 3 && text[0] == '<' && text[len - 1] == '>';
        }

        public static bool isOpenTag(string text)
        {
            var len = text?.Length ?? 0;
            // Rejects closing tags ('</x>') and self-closing tags ('<x/>'). The shortest accepted
            // form is '<x>'.
            return len >= 3 && text[0] == '<' && text[1] != '/' && text[len - 2] != '/' && text[len - 1] == '>';
        }

        public static bool isCloseTag(string text)
        {
            var len = text?.Length ?? 0;
            // The XOR accepts a leading '</' or a trailing '/>' but not both, so self-closing tags
            // count as closing here too. correctSml excludes them with isSelfClosingTag.
            return len >= 4 && text[0] == '<' && ((text[1] == '/') ^ (text[len - 2] == '/')) && text[len - 1] == '>';
        }

        public static bool isSelfClosingTag(string text)
        {
            var len = text?.Length ?? 0;
            return len >= 4 && text[0] == '<' && text[len - 2] == '/' && text[len - 1] == '>';
        }

        public static bool isInvalidTag(string token)
        {
            return !string.IsNullOrEmpty(token) && token[0] == '<' && token[token.Length - 1] != '>';
        }

        public static string getTag(string text)
        {
            if (isTag(text))
            {
                // The name starts after '<' or '</'. It ends at the first space, or, with no
                // attributes, before '/>' or '>'. Example: '<r a="1">' gives 'r', '</t>' gives 't'
                // and '<t/>' gives 't'.
                var b = text[1] != '/' ? 1 : 2;
                var e = text.IndexOf(' ', b);
                return text.Substring(b, (e > 0 ? e : text.Length - (isSelfClosingTag(text) ? 2 : 1)) - b);
            }
            return string.Empty;
        }

        public static bool isClosingTagOf(string open, string close)
        {
            return isOpenTag(open) && isCloseTag(close) && getTag(open) == getTag(close);
        }

        public static string getClosingTagOf(string tag)
        {
            return $"</{getTag(tag)}>";
        }

        public static string getAttribute(string text, string name)
        {
            if (isTag(text) && !string.IsNullOrEmpty(name))
            {
                // Only the first case-insensitive match of a space plus the name is examined. If
                // that match is not followed by optional spaces, '=' and a quote, the result is
                // null.
                var p = text.IndexOf(" " + name, 1, StringComparison.InvariantCultureIgnoreCase);
                if (p < 0) return null;
                p += name.Length + 1;
                if (!skipChar(text, ' ', ref p)) return null;
                if (text[p++] != '=') return null;
                if (!skipChar(text, ' ', ref p)) return null;
                var quote = text[p++];
                if (quote != '"' && quote != '\'') return null;
                var st = p;
                // The value ends at the next quote of either kind, found by searching from the
                // character after the value's first character.
                p = text.IndexOfAny(new[] { '"', '\'' }, p + 1);
                if (p < 0) return null;
                return text.Substring(st, p - st);
            }
            return null;
        }

        public static bool skipChar(string text, char c, ref int p)
        {
            // Advances p past a run of c and reports whether p still points inside the text, so
            // callers can read text[p] right after a true result.
            var n = text?.Length ?? 0;
            while (p < n && text[p] == c) p++;
            return p < n;
        }

        public static string decodeText(string text)
        {
            // "&amp;" is decoded after "&lt;" and "&gt;", so "&amp;lt;" turns into "&lt;" and not
            // into "<".
            return string.IsNullOrEmpty(text) ? text
                 : text.Replace("&lt;", "<")
                       .Replace("&gt;", ">")
                       .Replace("&amp;", "&")
                       .Replace("&quot;", "\"")
                       .Replace("&apos;", "'");
        }

        public static string getPlainText(string text)
        {
            // Tags are dropped and each text run is entity-decoded, so '<t>a&amp;b</t>' yields
            // 'a&b'.
            if (!string.IsNullOrEmpty(text))
            {
                var res = new StringBuilder();
                var index = 0;
                var last = text.Length - 1;
                string token;
                do
                {
                    token = getNextToken(text, ref index, last);
                    if (isText(token)) res.Append(decodeText(token));
                } while (token != null && index <= last);
                return res.ToString();
            }
            return text;
        }

        public static string NormalizeFormat(string text, IEnumerable<Tuple<int, int>> ranges, Action<int, int> OnInsert)
        {
            // Copies each inclusive (first, last) range of text in turn, keeping only r and t
            // tags, and reports through OnInsert where the range landed in the output. An r or t
            // tag still open at a range's end is closed there and reopened at the start of the
            // next range, unless a tag appears in the gap between them.
            var builder = new StringBuilder(text.Length);
            string tag = null;
            int prev = -1;
            foreach (var range in ranges)
            {
                int first, last;
                // insert space or line feed
                if (prev > 0)
                {
                    // The gap between ranges becomes one '\n' per '</p>' it contains, or otherwise
                    // a single space if it holds any text. The first range has no gap because prev
                    // starts at -1.
                    bool hasText = false, hasLF = false;
                    foreach (var token in SmlParser.EnumerateTokens(text, prev + 1, range.Item1 - 1))
                    {
                        if (SmlParser.isTag(token))
                        {
                            // Any tag in the gap ends the carried-over tag, so it is not reopened.
                            tag = null;
                            if (SmlParser.isCloseTag(token) && "p".Equals(SmlParser.getTag(token)))
                            {
                                hasLF = true;
                                builder.Append("\n");
                            }
                        }
                        else
                        {
                            hasText = true;
                        }
                    }
                    if (hasText && !hasLF) builder.Append(" ");
                }

                // first is taken before the carried tag is reopened, so the reported span includes
                // that tag.
                first = builder.Length;
                if (tag != null) builder.Append(tag);
                foreach (var token in SmlParser.EnumerateTokens(text, range.Item1, range.Item2))
                {
                    if (SmlParser.isTag(token))
                    {
                        // Output tags never nest: a new tag first closes the open one, unless it
                        // is that tag's own closing tag.
                        if (tag != null)
                        {
                            if (!SmlParser.isClosingTagOf(tag, token)) builder.Append(SmlParser.getClosingTagOf(tag));
                            tag = null;
                        }
                        var tagName = SmlParser.getTag(token);
                        // Only r and t tags are copied; other tags are dropped. Only an opening
                        // tag is remembered for closing later.
                        if ("r".Equals(tagName) || "t".Equals(tagName))
                        {
                            if (SmlParser.isOpenTag(token)) tag = token;
                            builder.Append(token);
                        }
                    }
                    else
                    {
                        // Runs of CR and LF collapse into one '\n', so 'a\r\n\r\nb' becomes
                        // 'a\nb'. Entities stay encoded.
                        if (!string.IsNullOrEmpty(token))
                        {
                            // normalizing line breaks
                            var decoded = string.Join("\n", token.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                            builder.Append(decoded);
                        }
                    }
                }
                if (tag != null) builder.Append(SmlParser.getClosingTagOf(tag));
                last = builder.Length - 1;
                // last is first - 1 when the range produced no output.
                OnInsert(first, last);
                prev = range.Item2;
            }
            return builder.ToString();
        }

        public static string correctSml(string text)
        {
            // Works in two passes. The first turns '<p>' and '</p>' into line feeds, keeps text
            // and keeps only tags whose name starts with 'r' or 't' (case-sensitive). The second
            // pairs the kept tags up.
            if (!string.IsNullOrEmpty(text))
            {
                var tokens = new List<string>();
                var index = 0;
                var last = text.Length - 1;
                string token = getNextToken(text, ref index, last);
                while (token != null)
                {
                    if (token.Equals("<p>", StringComparison.OrdinalIgnoreCase)
                     || token.Equals("</p>", StringComparison.OrdinalIgnoreCase))
                    {
                        tokens.Add("\n");
                    }
                    else if (isTag(token))
                    {
                        var tag = getTag(token);
                        if (tag.StartsWith("r", StringComparison.Ordinal) || tag.StartsWith("t", StringComparison.Ordinal))
                        {
                            tokens.Add(token);
                        }
                    }
                    else
                    {
                        // Tokens that start with '<' but lack '>' fail isTag and land here. The
                        // second pass drops them through isInvalidTag.
                        tokens.Add(FilterInvalidChars(token));
                    }
                    token = getNextToken(text, ref index, last);
                }

                var result = new StringBuilder();
                string openTagName = null;
                foreach (var token2 in tokens)
                {
                    // A closing tag is kept only if it matches the open tag's name, ignoring case;
                    // stray closing tags are dropped.
                    if (isCloseTag(token2) && !isSelfClosingTag(token2))
                    {
                        if (openTagName != null && openTagName.Equals(getTag(token2), StringComparison.InvariantCultureIgnoreCase))
                        {
                            result.Append(token2);
                            openTagName = null;
                        }
                    }
                    else if (!isInvalidTag(token2))
                    {
                        // A pending open tag is closed before any new tag, so the output has no
                        // nesting; line feed and text tokens pass through.
                        if (openTagName != null && isTag(token2))
                        {
                            result.AppendFormat("</{0}>", openTagName);
                            openTagName = null;
                        }
                        result.Append(token2);
                        if (isOpenTag(token2)) openTagName = getTag(token2);
                    }
                }
                // A tag left open at the end is closed.
                if (!string.IsNullOrEmpty(openTagName))
                {
                    result.AppendFormat("</{0}>", openTagName);
                }
                return result.ToString();
            }
            return text;
        }
        
        /// <summary>
        /// Details SML content, gets a new sequence of pairs (map) of text offset to SML offset.
        /// Callback signature OnOffsetSearch(int smlOffset, int textOffset)
        /// </summary>
        public static void MapOffsets(string sml, int startOffset, Action<int, int> callback)
        {
            // The callback runs once for each visited character, before that character is counted.
            // Characters from '<' to '>' do not advance textOffset. An entity counts as one text
            // character, and its remaining characters are skipped without callbacks. Example:
            // 'a&amp;b' from 0 gives (0,0), (1,1), (6,2).
            var length = sml?.Length ?? 0;
            var smlOffset = startOffset;
            var textOffset = 0;
            var isText = true;
            while (smlOffset < length)
            {
                callback(smlOffset, textOffset);
                switch (sml[smlOffset])
                {
                    case '<':
                        isText = false;
                        break;

                    case '>':
                        isText = true;
                        break;

                    // If no ';' follows, the scan runs to the end and the outer loop stops.
                    case '&':
                        if (isText)
                        {
                            textOffset++;
                            while (++smlOffset < length && sml[smlOffset] != ';') ;
                        }
                        break;

                    default:
                        if (isText) textOffset++;
                        break;
                }
                smlOffset++;
            }
        }

        private static string NormalizeLineBreaks(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string eol = "\n";
                var lines = text.Split(new[] { '\n', '\r' });
                return string.Join(eol, lines);
            }
            return text;
        }

        private static string FilterInvalidChars(string text)
        {
            // Characters outside the XML character ranges become spaces.
            return ReplaceInvalidXmlChars(text, ' ');
        }

        private static string ReplaceInvalidXmlChars(string text, char replace)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // Only text containing a numeric character reference is rewritten; any other text is
            // returned unchanged.
            if (text.IndexOf("&#", StringComparison.Ordinal) < 0) return text;
            // Decoding turns references into real characters so they can be checked, and
            // HtmlEncode re-escapes the result. Example: 'a&#1;b' becomes 'a b'.
            string decoded = WebUtility.HtmlDecode(text);
            var builder = new StringBuilder(decoded.Length);
            foreach (char ch in decoded)
            {
                builder.Append((ch == '\t') || (ch == '\n') || (ch == '\r') || ((' ' <= ch) && (ch <= '\uD7FF')) || (('\uE000' <= ch) && (ch <= '\uFFFD')) ? ch : replace);
            }
            return WebUtility.HtmlEncode(builder.ToString());
        }
    }
}
