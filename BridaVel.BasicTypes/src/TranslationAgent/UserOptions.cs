/*
 * Holds the user's translation settings and converts them to and from a flat text of name=value
 * entries, each followed by a separator character. Serialize writes a fixed list of properties,
 * reaching into AutoProcessing's TermBase and TM objects. Deserialize first splits the text into a
 * name-to-value dictionary with ReadProperties. It then reads each property back through a
 * DeserializeProperty overload chosen by the type of its fallback. A missing key takes that
 * fallback, while a present key is parsed and throws if malformed. Both directions need
 * AutoProcessing and its TermBase and TM to be non-null, as the constructor leaves them.
 */
using BridaVel.BasicTypes.Segmentation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.Text;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// UserOptions.
    /// </summary>
    [DataContract]
    public class UserOptions
    {
        /// <summary>
        /// UserOptions.
        /// </summary>
        public UserOptions()
        {
            // Defaults for a new instance; FuzzyInsertHtmlColor, FuzzyDeleteHtmlColor, the font
            // properties and AutoSaveFrequency are not set here and stay null or zero until
            // Deserialize supplies them.
            StartFromCursor = true;
            ProcessAllDocuments = false;
            MatchFullParagraphs = false;
            PlaceTranslationRTFInWord = false;
            UseTranslationColors = true;
            OutputTermBase = 0;
            InsertContextInTerms = false;
            ValidateTerminology = true;
            OutputMemory = -1;
            FuzzyInsertColor = Color.Green;
            FuzzyDeleteColor = Color.Red;
            SkipSegmentsWithNoMatches = false;
            UseAutomaticNumberTranslation = false;

            // The AutoProcessOptions constructor creates TermBase and TM in Interactive mode, and
            // Serialize and Deserialize dereference both without null checks.
            // DataContractSerializer does not run this constructor, so an instance it creates gets
            // only the members present in its input.
            AutoProcessing = new AutoProcessOptions();
            AutoConfirmAlignmentOnReplace = true;
            DisplayableFields = new List<int>();
            ReplaceIdenticalSegments = true;
            AskBeforeReplaceSegments = true;
            SpellcheckLanguageCode = "";
            DuplicateSourceIfNoResultFound = false;
            AutoSuggestTranslations = true;
        }

        /// <summary>
        /// Gets or sets StartFromCursor.
        /// </summary>
        [DataMember]
        public bool StartFromCursor { get; set; }

        /// <summary>
        /// Gets or sets ProcessAllDocuments.
        /// </summary>
        [DataMember]
        public bool ProcessAllDocuments { get; set; }

        /// <summary>
        /// Gets or sets MatchFullParagraphs.
        /// </summary>
        [DataMember]
        public bool MatchFullParagraphs { get; set; }

        [DataMember]
        public bool PlaceTranslationRTFInWord { get; set; }
        [DataMember]
        public bool UseTranslationColors { get; set; }
        [DataMember]
        public int OutputTermBase { get; set; }
        [DataMember]
        public bool InsertContextInTerms { get; set; }
        [DataMember]
        public bool ValidateTerminology { get; set; }
        [DataMember]
        public bool AutoConfirmAlignmentOnReplace { get; set; }
        [DataMember]
        public int OutputMemory { get; set; }
        [DataMember]
        public Color FuzzyInsertColor { get; set; }
        /// <summary>
        /// Kept as text beside FuzzyInsertColor; Deserialize turns the literal "green" into
        /// "#008000" and uses that same value when the key is missing.
        /// </summary>
        [DataMember]
        public string FuzzyInsertHtmlColor { get; set; }
        [DataMember]
        public Color FuzzyDeleteColor { get; set; }
        [DataMember]
        public string FuzzyDeleteHtmlColor { get; set; }
        [DataMember]
        public bool SkipSegmentsWithNoMatches { get; set; }
        [DataMember]
        public bool UseAutomaticNumberTranslation { get; set; }
        [DataMember]
        public bool TextBaseAutomaticNumberTranslation { get; set; }
        [DataMember]
        public bool TeamAutomaticNumberTranslation { get; set; }

        /// <summary>
        /// Gets or sets AutoProcessing.
        /// </summary>
        [DataMember]
        public AutoProcessOptions AutoProcessing { get; set; }

        /// <summary>
        /// Gets or sets DisplayableFields.
        /// </summary>
        [DataMember]
        public List<int> DisplayableFields { get; set; }

        /// <summary>
        /// The constructor sets none of the font settings; Deserialize uses Arial and size 11 when
        /// their keys are missing.
        /// </summary>
        [DataMember]
        public string SourceFontFamily { get; set; }
        [DataMember]
        public int SourceFontSize { get; set; }
        [DataMember]
        public string TargetFontFamily { get; set; }
        [DataMember]
        public int TargetFontSize { get; set; }
        [DataMember]
        public bool ReplaceIdenticalSegments { get; set; }
        [DataMember]
        public bool AskBeforeReplaceSegments { get; set; }
        /// <summary>
        /// The constructor leaves this at zero, while Deserialize gives a missing key the value 10.
        /// </summary>
        [DataMember]
        public int AutoSaveFrequency { get; set; }
        [DataMember]
        public string SpellcheckLanguageCode { get; set; }

        [DataMember]
        public bool DuplicateSourceIfNoResultFound { get; set; }

        /// <summary>
        /// AutoSuggest translations instead of only showing translation providers.
        /// </summary>
        public bool AutoSuggestTranslations { get; set; }

        /// <summary>
        /// Serialize.
        /// </summary>
        /// <param name="separator">separator</param>
        /// <returns>string</returns>
        public string Serialize(char separator)
        {
            // Every entry is written as name=value plus the separator, so with ';' the text starts
            // "StartFromCursor=True;ProcessAllDocuments=False;" and ends with a separator. Values
            // are not escaped, so a round trip needs a separator that occurs in no value,
            // including the commas joined into DisplayableFields and any font or language text.
            StringBuilder sb = new StringBuilder();
            AppendProperty(sb, separator, "StartFromCursor", StartFromCursor);
            AppendProperty(sb, separator, "ProcessAllDocuments", ProcessAllDocuments);
            AppendProperty(sb, separator, "MatchFullParagraphs", MatchFullParagraphs);
            AppendProperty(sb, separator, "PlaceTranslationRTFInWord", PlaceTranslationRTFInWord);
            AppendProperty(sb, separator, "UseTranslationColors", UseTranslationColors);
            AppendProperty(sb, separator, "OutputTermBase", OutputTermBase);
            AppendProperty(sb, separator, "InsertContextInTerms", InsertContextInTerms);
            AppendProperty(sb, separator, "ValidateTerminology", ValidateTerminology);
            AppendProperty(sb, separator, "AutoConfirmAlignmentOnReplace", AutoConfirmAlignmentOnReplace);
            AppendProperty(sb, separator, "OutputMemory", OutputMemory);
            // Colors are written as their ARGB integer so Deserialize can rebuild them with
            // Color.FromArgb; a named color comes back with the same components but not as a named
            // color.
            AppendProperty(sb, separator, "FuzzyInsertColor", FuzzyInsertColor.ToArgb());
            AppendProperty(sb, separator, "FuzzyDeleteColor", FuzzyDeleteColor.ToArgb());
            AppendProperty(sb, separator, "FuzzyInsertHtmlColor", FuzzyInsertHtmlColor);
            AppendProperty(sb, separator, "FuzzyDeleteHtmlColor", FuzzyDeleteHtmlColor);
            AppendProperty(sb, separator, "SkipSegmentsWithNoMatches", SkipSegmentsWithNoMatches);
            AppendProperty(sb, separator, "UseAutomaticNumberTranslation", UseAutomaticNumberTranslation);
            AppendProperty(sb, separator, "TextBaseAutomaticNumberTranslation", TextBaseAutomaticNumberTranslation);
            AppendProperty(sb, separator, "TeamAutomaticNumberTranslation", TeamAutomaticNumberTranslation);
            // Enum values are written by name, such as Interactive, which Enum.Parse reads back.
            AppendProperty(sb, separator, "AutoProcessing.TermBase.Mode", AutoProcessing.TermBase.Mode);
            AppendProperty(sb, separator, "AutoProcessing.TermBase.InteractiveIfMultiple", AutoProcessing.TermBase.InteractiveIfMultiple);
            AppendProperty(sb, separator, "AutoProcessing.TermBase.SelectPreferred", AutoProcessing.TermBase.SelectPreferred);
            AppendProperty(sb, separator, "AutoProcessing.TermBase.ReplaceSubsegments", AutoProcessing.TermBase.ReplaceSubsegments);
            AppendProperty(sb, separator, "AutoProcessing.TM.Mode", AutoProcessing.TM.Mode);
            AppendProperty(sb, separator, "AutoProcessing.TM.InteractiveIfMultiple", AutoProcessing.TM.InteractiveIfMultiple);
            AppendProperty(sb, separator, "AutoProcessing.TM.AllowFuzzySegments", AutoProcessing.TM.AllowFuzzySegments);
            AppendProperty(sb, separator, "AutoProcessing.TM.ConfirmedAlignmentsOnly", AutoProcessing.TM.ConfirmedAlignmentsOnly);
            AppendProperty(sb, separator, "AutoProcessing.TM.IdentifyUnconfirmed", AutoProcessing.TM.IdentifyUnconfirmed);
            AppendProperty(sb, separator, "AutoProcessing.TM.PromptUnconfirmed", AutoProcessing.TM.PromptUnconfirmed);
            AppendProperty(sb, separator, "AutoProcessing.TM.SkipUnconfirmed", AutoProcessing.TM.SkipUnconfirmed);
            AppendProperty(sb, separator, "AutoProcessing.AutoReplaceFromMachineTranslation", AutoProcessing.AutoReplaceFromMachineTranslation);
            // The list becomes comma-separated ids, so [3,7] gives "DisplayableFields=3,7"; an
            // empty list writes an empty value, which reads back as an empty list.
            AppendProperty(sb, separator, "DisplayableFields", string.Join(",", DisplayableFields));
            AppendProperty(sb, separator, "SourceFontFamily", SourceFontFamily);
            AppendProperty(sb, separator, "SourceFontSize", SourceFontSize);
            AppendProperty(sb, separator, "TargetFontFamily", TargetFontFamily);
            AppendProperty(sb, separator, "TargetFontSize", TargetFontSize);
            AppendProperty(sb, separator, "ReplaceIdenticalSegments", ReplaceIdenticalSegments);
            AppendProperty(sb, separator, "AskBeforeReplaceSegments", AskBeforeReplaceSegments);
            AppendProperty(sb, separator, "AutoSaveFrequency", AutoSaveFrequency);
            AppendProperty(sb, separator, "SpellcheckLanguageCode", SpellcheckLanguageCode);
            AppendProperty(sb, separator, "DuplicateSourceIfNoResultFound", DuplicateSourceIfNoResultFound);
            // AutoSuggestTranslations has no DataMember attribute, so DataContractSerializer skips
            // it, while this text form carries it.
            AppendProperty(sb, separator, "AutoSuggestTranslations", AutoSuggestTranslations);
            return sb.ToString();
        }

        /// <summary>
        /// Deserialize.
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="separator">separator</param>
        public void Deserialize(string data, char separator)
        {
            // ReadProperties returns an empty dictionary for null or empty data, in which case
            // every property takes its fallback.
            Dictionary<string, string> props = ReadProperties(data, separator);
            StartFromCursor = DeserializeProperty(props, "StartFromCursor", true);
            ProcessAllDocuments = DeserializeProperty(props, "ProcessAllDocuments", false);
            MatchFullParagraphs = DeserializeProperty(props, "MatchFullParagraphs", false);
            PlaceTranslationRTFInWord = DeserializeProperty(props, "PlaceTranslationRTFInWord", false);
            UseTranslationColors = DeserializeProperty(props, "UseTranslationColors", true);
            OutputTermBase = DeserializeProperty(props, "OutputTermBase", 0);
            // Several fallbacks differ from the constructor's values: a missing
            // InsertContextInTerms or SkipSegmentsWithNoMatches reads as true, where a new
            // instance has false. Changing either side changes what partial data reads as.
            InsertContextInTerms = DeserializeProperty(props, "InsertContextInTerms", true);
            ValidateTerminology = DeserializeProperty(props, "ValidateTerminology", true);
            AutoConfirmAlignmentOnReplace = DeserializeProperty(props, "AutoConfirmAlignmentOnReplace", true);
            OutputMemory = DeserializeProperty(props, "OutputMemory", -1);
            // The fallback is the ARGB value of the same color the constructor uses, so a missing
            // key gives the default components.
            FuzzyInsertColor = Color.FromArgb(DeserializeProperty(props, "FuzzyInsertColor", Color.Green.ToArgb()));
            FuzzyDeleteColor = Color.FromArgb(DeserializeProperty(props, "FuzzyDeleteColor", Color.Red.ToArgb()));
            FuzzyInsertHtmlColor = DeserializeProperty(props, "FuzzyInsertHtmlColor", "#008000");
            // Only this exact lowercase word is replaced; "Green" or any other name is kept as
            // read.
            if (FuzzyInsertHtmlColor == "green")
            {
                FuzzyInsertHtmlColor = "#008000";
            }

            FuzzyDeleteHtmlColor = DeserializeProperty(props, "FuzzyDeleteHtmlColor", "#FF0000");
            if (FuzzyDeleteHtmlColor == "red")
            {
                FuzzyDeleteHtmlColor = "#FF0000";
            }
            SkipSegmentsWithNoMatches = DeserializeProperty(props, "SkipSegmentsWithNoMatches", true);
            UseAutomaticNumberTranslation = DeserializeProperty(props, "UseAutomaticNumberTranslation", false);
            TextBaseAutomaticNumberTranslation = DeserializeProperty(props, "TextBaseAutomaticNumberTranslation", false);
            TeamAutomaticNumberTranslation = DeserializeProperty(props, "TeamAutomaticNumberTranslation", false);
            // These assignments change the existing TermBase and TM objects instead of replacing
            // them, so every holder of those references sees the new values. A missing
            // TermBase.InteractiveIfMultiple, TM.ConfirmedAlignmentsOnly or TM.PromptUnconfirmed
            // reads as false, while their constructors set all three to true.
            AutoProcessing.TermBase.Mode = DeserializeProperty(props, "AutoProcessing.TermBase.Mode", ProcessMode.Interactive);
            AutoProcessing.TermBase.InteractiveIfMultiple = DeserializeProperty(props, "AutoProcessing.TermBase.InteractiveIfMultiple", false);
            AutoProcessing.TermBase.SelectPreferred = DeserializeProperty(props, "AutoProcessing.TermBase.SelectPreferred", false);
            AutoProcessing.TermBase.ReplaceSubsegments = DeserializeProperty(props, "AutoProcessing.TermBase.ReplaceSubsegments", false);
            AutoProcessing.TM.Mode = DeserializeProperty(props, "AutoProcessing.TM.Mode", ProcessMode.Interactive);
            AutoProcessing.TM.InteractiveIfMultiple = DeserializeProperty(props, "AutoProcessing.TM.InteractiveIfMultiple", true);
            AutoProcessing.TM.AllowFuzzySegments = DeserializeProperty(props, "AutoProcessing.TM.AllowFuzzySegments", false);
            AutoProcessing.TM.ConfirmedAlignmentsOnly = DeserializeProperty(props, "AutoProcessing.TM.ConfirmedAlignmentsOnly", false);
            AutoProcessing.TM.IdentifyUnconfirmed = DeserializeProperty(props, "AutoProcessing.TM.IdentifyUnconfirmed", false);
            AutoProcessing.TM.PromptUnconfirmed = DeserializeProperty(props, "AutoProcessing.TM.PromptUnconfirmed", false);
            AutoProcessing.TM.SkipUnconfirmed = DeserializeProperty(props, "AutoProcessing.TM.SkipUnconfirmed", false);
            AutoProcessing.AutoReplaceFromMachineTranslation = DeserializeProperty(props, "AutoProcessing.AutoReplaceFromMachineTranslation", false);
            // Always a new list; a missing or empty key gives an empty list, and a non-numeric id
            // throws.
            DisplayableFields = DeserializeProperty(props, "DisplayableFields");
            // A key that is present but empty stays an empty string instead of becoming Arial, so
            // a null font written by Serialize reads back as empty.
            SourceFontFamily = DeserializeProperty(props, "SourceFontFamily", "Arial");
            SourceFontSize = DeserializeProperty(props, "SourceFontSize", 11);
            TargetFontFamily = DeserializeProperty(props, "TargetFontFamily", "Arial");
            TargetFontSize = DeserializeProperty(props, "TargetFontSize", 11);
            ReplaceIdenticalSegments = DeserializeProperty(props, "ReplaceIdenticalSegments", true);
            AskBeforeReplaceSegments = DeserializeProperty(props, "AskBeforeReplaceSegments", true);
            AutoSaveFrequency = DeserializeProperty(props, "AutoSaveFrequency", 10);
            SpellcheckLanguageCode = DeserializeProperty(props, "SpellcheckLanguageCode", "");
            DuplicateSourceIfNoResultFound = DeserializeProperty(props, "DuplicateSourceIfNoResultFound", false);
            AutoSuggestTranslations = DeserializeProperty(props, "AutoSuggestTranslations", true);
        }

        /// <summary>
        /// Present keys are returned verbatim and untrimmed, including an empty value.
        /// </summary>
        string DeserializeProperty(Dictionary<string, string> props, string name, string defaultValue)
        {
            if (!props.ContainsKey(name))
            {
                return defaultValue;
            }

            return props[name];
        }

        bool DeserializeProperty(Dictionary<string, string> props, string name, bool defaultValue)
        {
            if (!props.ContainsKey(name))
            {
                return defaultValue;
            }

            // bool.Parse ignores case, so the "True" and "False" written by Serialize read back;
            // any other text, including an empty value, throws FormatException.
            return bool.Parse(props[name]);
        }

        int DeserializeProperty(Dictionary<string, string> props, string name, int defaultValue)
        {
            if (!props.ContainsKey(name))
            {
                return defaultValue;
            }

            // An empty or non-numeric value throws; otherwise the number comes back as written, so
            // "-1" for OutputMemory gives -1.
            return int.Parse(props[name]);
        }

        List<int> DeserializeProperty(Dictionary<string, string> props, string name)
        {
            List<int> result = new List<int>();
            if (props.ContainsKey(name))
            {
                string value = props[name];
                if (!string.IsNullOrEmpty(value))
                {
                    // Empty pieces are dropped, so "3,,7," gives 3 and 7; each remaining piece
                    // must parse as an int or the whole call throws.
                    string[] ids = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ids != null)
                    {
                        result.AddRange(ids.Select(id => int.Parse(id)));
                    }
                }
            }
            return result;
        }

        ProcessMode DeserializeProperty(Dictionary<string, string> props, string name, ProcessMode defaultValue)
        {
            if (!props.ContainsKey(name))
            {
                return defaultValue;
            }

            // Enum.Parse also accepts a numeric string such as "2", and a number outside the
            // defined values still converts without error; an unknown name throws.
            return (ProcessMode)Enum.Parse(typeof(ProcessMode), props[name]);
        }

        Dictionary<string, string> ReadProperties(string values, char separator)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(values))
            {
                // Empty pieces are dropped, so the trailing separator Serialize writes and any
                // doubled separators add no entries.
                string[] properties = values.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                if (properties != null)
                {
                    foreach (string property in properties)
                    {
                        // Splits at the first '=' only, so a value may itself contain '='; a piece
                        // with no '=' is skipped.
                        int pos = property.IndexOf('=');
                        if (pos >= 0)
                        {
                            // Names are trimmed, so a space after a separator still matches the
                            // key, while values keep their spaces.
                            string name = property.Substring(0, pos).Trim();
                            string value = property.Substring(pos + 1);
                            // For a duplicate name the first occurrence wins and later ones are
                            // ignored.
                            if (!result.ContainsKey(name))
                            {
                                result.Add(name, value);
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void AppendProperty(StringBuilder sb, char separator, string name, object value)
        {
            // A null value is written as an empty string, which Deserialize reads back as empty
            // text instead of null or its fallback.
            string val = value != null ? value.ToString() : string.Empty;
            sb.AppendFormat("{0}={1}{2}", name, val, separator);
        }
    }
}
