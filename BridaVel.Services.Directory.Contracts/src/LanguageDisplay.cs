/*
 * Data contract pairing a three-letter UI language code with the name a Language is shown under in
 * that UI language; Language.GetDisplayName searches a list of these by Iso3Letter.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract(Name = "LanguageDisplay", Namespace = "BridaVel.Services.Directory.Contracts")]
public class LanguageDisplay
{
    public LanguageDisplay(string iso3Letter, string displayName)
    {
        Iso3Letter = iso3Letter;
        DisplayName = displayName;
    }

    [DataMember(Name = "Iso3Letter", IsRequired = true)]
    public string Iso3Letter { get; set; }

    [DataMember(Name = "DisplayName", IsRequired = true)]
    public string DisplayName { get; set; }
}
