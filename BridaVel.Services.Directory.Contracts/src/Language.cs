/*
 * Serializable description of a language, identified by a three-letter ISO code and a numeric
 * code, with display names per UI language, an import/export mapping, a right-to-left flag and
 * font settings. Display names are looked up in DisplayNames by the UI language's three-letter
 * code. The matching CultureInfo is resolved on first use and then cached.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

/// <summary>
/// Language
/// </summary>
[DataContract(Name = "Language", Namespace = "BridaVel.Services.Directory.Contracts")]
[DebuggerDisplay("{Iso3Letter}")]
public class Language
{
    /// <summary>
    /// Cache for the CultureInfo property: null until the first read, then set for good, because
    /// the getter falls back to the invariant culture.
    /// </summary>
    private CultureInfo mCultureInfo;

    /// <summary>
    /// DisplayNames starts empty, so GetDisplayName returns an empty string until names are added.
    /// </summary>
    public Language(string iso3Letter, int code)
    {
        this.Iso3Letter = iso3Letter;
        this.Code = code;
        this.DisplayNames = new List<LanguageDisplay>();
    }

    [DataMember(Name = "Iso3Letter", IsRequired = true)]
    public string Iso3Letter { get; set; }

    [DataMember(Name = "Code", IsRequired = true)]
    public int Code { get; set; }

    [DataMember(Name = "DisplayNames", IsRequired = true)]
    public List<LanguageDisplay> DisplayNames { get; set; }

    [DataMember(Name = "ImportExportMapping", IsRequired = true)]
    public string ImportExportMapping { get; set; }

    [DataMember(Name = "Rtl", IsRequired = true)]
    public bool IsRtl { get; set; }

    [DataMember(IsRequired = true)]
    public string FontFamily { get; set; }

    [DataMember(IsRequired = true)]
    public int FontSize { get; set; }

    public string GetDisplayName(string uiLanguage)
    {
        // The comparison is exact and case-sensitive; when codes repeat, the first entry in list
        // order wins.
        LanguageDisplay? display = DisplayNames.FirstOrDefault(x => x.Iso3Letter == uiLanguage);
        if (display != null)
            return display.DisplayName;
        // An unknown UI language gives an empty string, never null.
        return "";
    }

    public string LocalizedDisplayName
    {
        get
        {
            // Uses the thread's formatting culture (CurrentCulture), not CurrentUICulture; for
            // example, a thread running under fr-FR asks for "fra".
            return GetDisplayName(System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName);
        }
    }


    public CultureInfo CultureInfo
    {
        get
        {
            if (this.mCultureInfo == null)
            {
                // Scans every culture the runtime knows and keeps the first whose three-letter
                // code equals Iso3Letter. Neutral and specific cultures share that code, so "deu"
                // can resolve to de or de-DE, whichever the enumeration lists first.
                this.mCultureInfo = CultureInfo.GetCultures(CultureTypes.AllCultures).Where((CultureInfo culture) => culture.ThreeLetterISOLanguageName == Iso3Letter).FirstOrDefault();
                if (this.mCultureInfo == null)
                {
                    // With no match, including a null Iso3Letter, the invariant culture is used,
                    // so the property never returns null.
                    this.mCultureInfo = CultureInfo.InvariantCulture;
                }
            }
            return this.mCultureInfo;
        }
    }
}
