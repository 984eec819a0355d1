// Stand-in for the Garletor Studio host API (the host is absent): a language as the host names it.
using System;
using System.Drawing;
using System.Globalization;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// A language identified by its culture name (e.g. "en-US").
    /// </summary>
    public class Language
    {
        [JsonConstructor]
        public Language(string isoAbbreviation)
        {
            try
            {
                IsoAbbreviation = CultureInfo.GetCultureInfo(isoAbbreviation).Name;
            }
            catch (CultureNotFoundException e)
            {
                throw new UnsupportedLanguageException(isoAbbreviation, e);
            }
        }

        public string IsoAbbreviation { get; }

        [JsonIgnore]
        public CultureInfo CultureInfo => new CultureInfo(IsoAbbreviation);

        [JsonIgnore]
        public string DisplayName => CultureInfo.DisplayName;

        /// <summary>
        /// The language's flag; blank here.
        /// </summary>
        [JsonIgnore]
        public Image Image => new Bitmap(16, 11);

        public override string ToString() => IsoAbbreviation;
    }

    public class UnsupportedLanguageException : Exception
    {
        public UnsupportedLanguageException(string isoAbbreviation, Exception innerException)
            : base("Unsupported language: " + isoAbbreviation, innerException)
        {
        }
    }
}
