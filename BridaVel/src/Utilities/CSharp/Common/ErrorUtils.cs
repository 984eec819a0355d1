/*
 * Turns an exception and its chain of inner exceptions into an XML string for error reports,
 * optionally after a leading message. Each exception's text goes through Decode and then the
 * optional encode callback before it becomes an element's value. Each inner exception nests one
 * level deeper than the one before it. Both public methods return null instead of throwing if any
 * step fails.
 */
using System;
using System.Xml.Linq;

namespace BridaVel.Utilities.CSharp.Common {
    public static class ErrorUtils {
        /// <summary>
        /// Builds a single fatalError root. For ex with inner A, whose own inner is B, the result
        /// is fatalError(ex) containing innerError(A) containing innerError(B). A null ex falls
        /// into the catch and yields null.
        /// </summary>
        public static string ExtractExceptionMessage(Exception ex, bool includeHeader, Func<string, string> encode) {
            try {
                var doc = 
                    includeHeader ? new XDocument(new XDeclaration("0.1", "utf-16", "yes")) : new XDocument();

                string contents = Decode(ex.ToString());
                // A null encode leaves the text as Decode returned it.
                string encodedContents = encode != null ? encode(contents) : contents;

                var error = new XElement("fatalError") { Value = encodedContents };
                doc.Add(error);
                if (ex.InnerException != null) {
                    var inner = error;
                    var ie = ex.InnerException;
                    do {
                        contents = Decode(ie.ToString());
                        encodedContents = encode != null ? encode(contents) : contents;

                        var innerError = new XElement("innerError") { Value = encodedContents };
                        inner.Add(innerError);
                        // Moving inner down one level on each pass is what nests the chain instead
                        // of adding siblings.
                        inner = innerError;
                        ie = ie.InnerException;
                    } while(ie != null);
                }
                return doc.ToString(SaveOptions.None);
            }
            catch { return null; }
        }

        /// <summary>
        /// The root here is fatalErrors, holding two sibling fatalError elements: the message
        /// first, then the exception. Inner exceptions nest only under the second one.
        /// </summary>
        public static string WrapMessage(string errorMessage, Exception ex, bool includeHeader, Func<string, string> encode) {
            try {
                var doc =
                    includeHeader ? new XDocument(new XDeclaration("0.1", "utf-16", "yes")) : new XDocument();

                var root = new XElement("fatalErrors");
                doc.Add(root);

                string contents = Decode(errorMessage);
                string encodedContents = encode != null ? encode(contents) : contents;

                var error = new XElement("fatalError") { Value = encodedContents };
                root.Add(error);

                contents = Decode(ex.ToString());
                encodedContents = encode != null ? encode(contents) : contents;

                error = new XElement("fatalError") { Value = encodedContents };
                root.Add(error);

                if (ex.InnerException != null) {
                    var inner = error;
                    var ie = ex.InnerException;
                    do {
                        contents = Decode(ie.ToString());
                        encodedContents = encode != null ? encode(contents) : contents;

                        var innerError = new XElement("innerError") { Value = encodedContents };
                        inner.Add(innerError);
                        inner = innerError;
                        ie = ie.InnerException;
                    } while (ie != null);
                }
                return doc.ToString(SaveOptions.None);
            }
            catch { return null; }
        }

        /// <summary>
        /// Puts the text inside a throwaway element and reads it back through Value; if that
        /// throws, the input is returned unchanged.
        /// </summary>
        private static string Decode(string text) {
            try {
                return new XElement("span", text).Value;
            }
            catch { return text; }
        }
    }
}
