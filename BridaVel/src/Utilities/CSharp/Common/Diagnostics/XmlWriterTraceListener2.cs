using System.Diagnostics;

namespace BridaVel.Utilities.CSharp.Common.Diagnostics
{
    /// <summary>
    /// This class is the same as <see cref="XmlWriterTraceListener"/>,
    /// with one difference: this accepts paths with environment variable
    /// tags such as "%temp%", which it expands to the system temp path.
    /// </summary>
    public class XmlWriterTraceListener2 : XmlWriterTraceListener
    {
        /// <summary>
        /// Variables are expanded once, when the listener is built; names that are not defined stay
        /// as written.
        /// </summary>
        public XmlWriterTraceListener2(string path)
            : base(System.Environment.ExpandEnvironmentVariables(path))
        {
        }
    }

}
