using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BridaVel.Common.ImportOptions
{
    /// <summary>
    /// This class represents a XLIFF Import Options.
    /// Since we could have multiple options like, "No translation of URLs", "No translation of page numbers", 
    /// "No translation of Styles", etc. It might be hard to manage if we would let the user select all these 
    /// options one by one. Import Options class help addressing  this issue by creating a single XLIFF file 
    /// import option.
    /// </summary>
    public class ImportOptions
    {
        /// <summary>
        /// Holds one instance per option. Lookups take the first match by OptionId, so each id is
        /// expected to appear only once.
        /// </summary>
        private List<ImportOption> mOptions;

        private const string NON_BOOLEAN_OPTION_EXCEPTION = "The ImportOption '{0}' is not BooleanOption, use GetOptionValue()/SetOptionValue().";

        public ImportOptions()
        {
            // Each instance of this class contains some default import options created here.
            this.mOptions = ImportOptionsFactory.GetAllImportOptions();
        }

        /// <summary>
        /// Only BooleanImportOption entries are copied; options of any other type in the input are
        /// dropped. The format lists are copied, so later edits to them here do not reach the
        /// caller's options.
        /// </summary>
        public ImportOptions(List<ImportOption> options)
        {
            // If we receive a set of options that needs to be tracked, we need to keep all options even if the 
            // value is set to false or undefined.

            this.mOptions = new List<ImportOption>();

            foreach (ImportOption option in options)
            {
                // This is an exact type match, so a class derived from BooleanImportOption is
                // skipped as well.
                if (option.GetType().Equals(typeof(BooleanImportOption)))
                {
                    var opt = new BooleanImportOption();

                    opt.DescriptionId = option.DescriptionId;
                    opt.FormatExcluded = CopyXliffDocumentTypeList(option.FormatExcluded);
                    opt.FormatSpecific = CopyXliffDocumentTypeList(option.FormatSpecific);
                    opt.OptionId = option.OptionId;
                    opt.Value = option.Value; // BooleanImportOption.Value
                    opt.XliffEditorOnly = option.XliffEditorOnly;

                    this.mOptions.Add(opt);
                }
            }
        }

        /// <summary>
        /// Null input gives null, so a copied option with no format list stays unrestricted for the
        /// filters below, which test FormatSpecific for null.
        /// </summary>
        private static List<Common.Types.XliffDocumentType> CopyXliffDocumentTypeList(List<Common.Types.XliffDocumentType> list)
        {
            if (list != null)
            {
                return new List<Common.Types.XliffDocumentType>(list);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The text form is "id=value" pairs joined by '|', in list order. Setting it updates only
        /// the ids it names.
        /// </summary>
        public string AllOptionsAsString
        {
            get
            {
                return convertOptionsToString();
            }

            set
            {
                restoreOptionsFromString(value);
            }
        }



        /// <summary>
        /// The old SkipWorksheetNames id is redirected to TranslateWorksheetNames so stored strings
        /// that still use it resolve. Returns null when no option has the id.
        /// </summary>
        public ImportOption GetOption(string id)
        {
            // Need to keep SkipWorksheetNames temporary, since it is either donesktop flavor or in customer's databases
            if (id == ImportOptionsFactory.OPTION_ID_SkipWorksheetNames)
            {
                id = ImportOptionsFactory.OPTION_ID_TranslateWorksheetNames;
            }

            return this.mOptions.FirstOrDefault(opt => opt.OptionId == id);
        }

        /// <summary>
        /// This is a shallow copy: adding or removing entries does not affect this instance, but
        /// the option objects are shared.
        /// </summary>
        public List<ImportOption> GetAllOptions()
        {
            return new List<ImportOption>(this.mOptions);
        }

        /// <summary>
        /// Returns options with no format restriction (FormatSpecific null) that are not excluded
        /// for this type.
        /// </summary>
        public List<ImportOption> GetGeneralOptions(Common.Types.XliffDocumentType type)
        {
            return this.mOptions.FindAll(opt =>
           {
               bool contribute = (opt.FormatSpecific == null);

               if (contribute)
               {
                   contribute = (opt.FormatExcluded == null || !opt.FormatExcluded.Contains(type));
               }

               return contribute;
           }
                );
        }

        /// <summary>
        /// Returns general options plus those whose FormatSpecific lists this type. FormatExcluded
        /// is not consulted here.
        /// </summary>
        public List<ImportOption> GetOptions(Common.Types.XliffDocumentType type)
        {
            return this.mOptions.FindAll(opt =>
           {
               bool contribute = (opt.FormatSpecific == null);

               if (!contribute)
               {
                   contribute = (opt.FormatSpecific.Contains(type));
               }

               return contribute;
           }
                );
        }

        /// <summary>
        /// Returns only options restricted to formats, and only those that list this type.
        /// </summary>
        public List<ImportOption> GetFormatSpecificOptionsOnly(Common.Types.XliffDocumentType type)
        {
            return this.mOptions.FindAll(opt =>
            {
                bool contribute = (opt.FormatSpecific != null);

                if (contribute)
                {
                    contribute = (opt.FormatSpecific.Contains(type));
                }

                return contribute;
            }
                 );
        }

        /// <summary>
        /// The getter throws for an unknown id or a non-boolean option. The setter throws on an
        /// unknown id and leaves OptionFlag unchanged, unlike SetOptionValue.
        /// </summary>
        public bool this[string id]
        {
            get
            {
                var option = this.GetOption(id);
                if (option is BooleanImportOption)
                {
                    return (bool)option.Value;
                }
                else
                {
                    throw new Exception(String.Format(NON_BOOLEAN_OPTION_EXCEPTION, id));
                }
            }

            set
            {
                this.GetOption(id).Value = value;
            }
        }

        public object GetOptionValue(string id)
        {
            return GetOption(id).Value;
        }

        /// <summary>
        /// The flag is updated from val only when val is a bool; any other value counts as false.
        /// </summary>
        public void SetOptionValue(string id, object val)
        {
            var option = GetOption(id);
            option.Value = val;
            UpdateImportOptionFlag(id, val is bool && (bool)val, option as BooleanImportOption);
        }

        /// <summary>
        /// When true, the flag comes from the id map; an id missing from the map keeps its current
        /// flag. When false, the flag is cleared to None. Non-boolean options are left alone.
        /// </summary>
        static void UpdateImportOptionFlag(string id, bool val, BooleanImportOption option)
        {
            if (option == null)
            {
                return;
            }

            if (val)
            {
                ImportOptionFlag flag;
                if (ImportOptionsFactory.OptionIdToOptionFlagMap.TryGetValue(id, out flag))
                {
                    option.OptionFlag = flag;
                }
            }
            else
            {
                option.OptionFlag = ImportOptionFlag.None;
            }
        }



        private string convertOptionsToString()
        {
            StringBuilder optionsText = new StringBuilder();
            foreach (ImportOption option in this.mOptions)
            {
                if (optionsText.Length > 0)
                {
                    optionsText.Append('|');
                }

                optionsText.AppendFormat("{0}={1}", option.OptionId, option.ValueAsString);
            }

            return optionsText.ToString();
        }

        /// <summary>
        /// Segments without exactly one '=' and ids that are not known are ignored. Options not
        /// named keep their current values. A value containing '=' or '|' cannot round-trip.
        /// </summary>
        private void restoreOptionsFromString(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                string[] optionsTextParts = text.Split('|');
                foreach (string optionPart in optionsTextParts)
                {
                    string[] keyValue = optionPart.Split('=');
                    if (keyValue.Length == 2)
                    {
                        ImportOption option = this.GetOption(keyValue[0]);
                        if (option != null)
                        {
                            option.ValueAsString = keyValue[1];
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            return this.AllOptionsAsString;
        }

        /// <summary>
        /// Options marked XliffEditorOnly are left out of the XML.
        /// </summary>
        public string ToXml(string uiLang)
        {
            StringBuilder options = new StringBuilder();

            foreach (ImportOption option in this.mOptions)
            {
                if (option.XliffEditorOnly == false)
                {
                    options.Append(option.ToXml(uiLang));
                }
            }

            return String.Format("<ImportOptions>{0}</ImportOptions>", options.ToString());
        }
    }
}
