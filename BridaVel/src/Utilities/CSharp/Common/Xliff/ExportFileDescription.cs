/*
 * Holds per-file export options: file index, original and export names, whether target text is
 * written as source, the encoding and language check settings.
 */
using BridaVel.Utilities.CSharp.Common.Xliff.Enums;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    public class ExportFileDescription : IExportFileDescription
    {
        public int FileIndex { get; set; }
        public string OriginalFileName { get; set; }
        public string ExportFileName { get; set; }
        public bool ExportTargetAsSource { get; set; }
        /// <summary>
        /// Defaults to UTF-8, and LanguageValidation starts as a new instance, so neither is null
        /// unless set.
        /// </summary>
        public Encoding ExportFileEncoding { get; set; } = Encoding.UTF8;
        public LanguageValidation LanguageValidation { get; set; } = new LanguageValidation();
    }
}
