/*
 * Builds the fixed catalogue of boolean import options with their default values, format
 * restrictions and flags, and maps each option id to its ImportOptionFlag. GetAllImportOptions
 * assembles a fresh list from private getters, and each getter constructs a new
 * BooleanImportOption on every call, so each ImportOptions instance owns options it can change
 * without affecting any other. The string constants are the keys ImportOptions uses to look
 * options up, to write its "id=value|id=value" text, and in SetOptionValue to find a flag in
 * OptionIdToOptionFlagMap. Includes tests flag sets built from those flags.
 */
using System.Collections.Generic;

namespace BridaVel.Common.ImportOptions
{
    /// <summary>
    /// This is a factory class that creates various XLIFF import options.
    /// </summary>
    public static class ImportOptionsFactory
    {
        // NOTE: This is what is passed in Option attribute in target agent XLIFF
        public const string OPTION_ID_SkipHiddenText = "SkipHiddenText";
        /// <summary>
        /// These values are compared case-sensitively by ImportOptions.GetOption and are written
        /// into stored option strings. Changing one means saved "id=value" pairs with the old id
        /// are skipped on restore, because restoreOptionsFromString ignores ids that GetOption
        /// cannot find.
        /// </summary>
        public const string OPTION_ID_TrackChanges = "TrackChanges";
        public const string OPTION_ID_SkipNonAlphabeticalSegments = "SkipNonAlphabeticalSegments";
        public const string OPTION_ID_DisableSegmentation = "DisableSegmentation";
        public const string OPTION_ID_ValidateImportFile = "ValidateImportFile";
        public const string OPTION_ID_SkipSpeakerNotes = "SkipSpeakerNotes";
        public const string OPTION_ID_SkipMasterSlides = "SkipMasterSlides";
        public const string OPTION_ID_SkipHiddenCells = "SkipHiddenCells";
        /// <summary>
        /// No option in GetAllImportOptions carries this id. ImportOptions.GetOption rewrites it to
        /// OPTION_ID_TranslateWorksheetNames before the lookup, so reads and writes made through
        /// this id land on the TranslateWorksheetNames option.
        /// </summary>
        public const string OPTION_ID_SkipWorksheetNames = "SkipWorksheetNames";
        public const string OPTION_ID_TranslateWorksheetNames = "TranslateWorksheetNames";
        public const string OPTION_ID_SkipPhoneticText = "SkipPhoneticText";
        public const string OPTION_ID_MIFExtractVariableDefinition = "MIFExtractVariableDefinition";
        /// <summary>
        /// The constant name spells Xref while its value spells XRef. Lookups and the map below use
        /// the value, so only the value's exact casing matters.
        /// </summary>
        public const string OPTION_ID_MIFExtractXrefDefinition = "MIFExtractXRefDefinition";
        public const string OPTION_ID_MIFExctractParagraphDefinition = "MIFExctractParagraphDefinition";
        public const string OPTION_ID_IdmlImportMasterSpreads = "IdmlImportMasterSpreads";
        public const string OPTION_ID_SkipHiddednPowerPointSlides = "SkipHiddednPowerPointSlides";
        public const string OPTION_ID_BreakOnBr = "BreakOnBr";
        public const string OPTION_ID_BreakOnEOL = "BreakOnEOL";
        public const string OPTION_ID_CompressSkeleton = "CompressSkeleton";

        /// <summary>
        /// Method creates and returns a list of XLIFF import options.
        /// </summary>
        /// <returns>Returns a list of XLIFF import options.</returns>
        public static List<ImportOption> GetAllImportOptions()
        {
            // ImportOptions keeps the options in this order, so it sets the order of pairs in
            // AllOptionsAsString and of elements in ToXml; it does not follow the order of the
            // constants above. Eighteen options are listed, one for each constant except
            // OPTION_ID_SkipWorksheetNames.
            List<ImportOption> allOptions = new List<ImportOption> {
                                OptionTrackChanges,
                                OptionSkipNonAlphabeticalSegments,
                                DisableSegmentation,
                                ValidateImportFile,
                                OptionSkipHiddenText,
                                SkipSpeakerNotes,
                                SkipMasterSlides,
                                SkipHiddenCells,
                                TranslateWorksheetNames,
                                SkipPhoneticText,
                                MifExtractVariableDefinition,
                                MifExtractXRefDefinition,
                                MIfExctractParagraphDefinition,
                                IdmlImportMasterSpreads,
                                SkipHiddednPowerPointSlides,
                                OptionBreakOnBr,
                                OptionBreakOnEOL,
                                OptionCompressSkeleton};

            return allOptions;
        }

        /// <summary>
        /// FormatSpecific limits this option to DOC, DOCX and RTF, so ImportOptions.GetOptions
        /// returns it only for those types and GetGeneralOptions never returns it.
        /// </summary>
        static BooleanImportOption OptionSkipHiddenText
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipHiddenText;
                option.DescriptionId = "optSkipHiddenText";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.DOC, Common.Types.XliffDocumentType.DOCX, Common.Types.XliffDocumentType.RTF });

                return option;
            }
        }

        /// <summary>
        /// No FormatSpecific is set, so ImportOptions.GetOptions returns this option for every
        /// document type and GetFormatSpecificOptionsOnly never returns it.
        /// </summary>
        static BooleanImportOption OptionTrackChanges
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_TrackChanges;
                option.DescriptionId = "optTrackChanges";
                // Options that default to true carry their matching flag, and options that default
                // to false carry ImportOptionFlag.None. This is the same pairing
                // ImportOptions.UpdateImportOptionFlag produces when a value is set, so a new
                // option should keep Value and OptionFlag in step the same way.
                option.OptionFlag = ImportOptionFlag.TrackChanges;
                option.Value = true;

                return option;
            }
        }

        static BooleanImportOption OptionSkipNonAlphabeticalSegments
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();

                option.OptionId = OPTION_ID_SkipNonAlphabeticalSegments;
                option.DescriptionId = "optSkipNonAlphabeticalSegments";
                option.OptionFlag = ImportOptionFlag.SkipNonAlphabeticalSegments;
                option.Value = true;

                return option;
            }
        }

        /// <summary>
        /// Like TrackChanges, this option applies to every format, but it defaults to off. Its flag
        /// only becomes DisableSegmentation once SetOptionValue sets it to true and finds its entry
        /// in the map.
        /// </summary>
        static BooleanImportOption DisableSegmentation
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_DisableSegmentation;
                option.DescriptionId = "optDisableSegmentation";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;

                return option;
            }
        }

        /// <summary>
        /// XliffEditorOnly keeps this option out of ImportOptions.ToXml, but it still takes part in
        /// AllOptionsAsString and in the format filters, where it matches only XML documents.
        /// </summary>
        static BooleanImportOption ValidateImportFile
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_ValidateImportFile;
                option.DescriptionId = "optValidateImportFile";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.XML });
                option.XliffEditorOnly = true;
                return option;
            }
        }

        /// <summary>
        /// This option covers PPTX and PPT. SkipMasterSlides below also lists ODP, so an ODP
        /// document gets the master-slides option but not this one.
        /// </summary>
        static BooleanImportOption SkipSpeakerNotes
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipSpeakerNotes;
                option.DescriptionId = "optSkipSpeakerNotes";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.PPTX, Common.Types.XliffDocumentType.PPT });

                return option;
            }
        }

        static BooleanImportOption SkipMasterSlides
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipMasterSlides;
                option.DescriptionId = "optSkipMasterSlides";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.PPTX, Common.Types.XliffDocumentType.PPT, Common.Types.XliffDocumentType.ODP });

                return option;
            }
        }

        /// <summary>
        /// XLSX and XLS share this list with TranslateWorksheetNames and SkipPhoneticText. So
        /// GetFormatSpecificOptionsOnly(XLSX) returns those three, and GetOptions(XLSX) returns
        /// them plus the four options that have no FormatSpecific, seven in all.
        /// </summary>
        static BooleanImportOption SkipHiddenCells
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipHiddenCells;
                option.DescriptionId = "optSkipHiddenCells";
                option.OptionFlag = ImportOptionFlag.SkipHiddenCells;
                option.Value = true;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.XLSX, Common.Types.XliffDocumentType.XLS });

                return option;
            }
        }

        /// <summary>
        /// This is the option the SkipWorksheetNames id resolves to in ImportOptions.GetOption.
        /// </summary>
        static BooleanImportOption TranslateWorksheetNames
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_TranslateWorksheetNames;
                option.DescriptionId = "optTranslateWorksheetNames";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.XLSX, Common.Types.XliffDocumentType.XLS });

                return option;
            }
        }

        static BooleanImportOption SkipPhoneticText
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipPhoneticText;
                option.DescriptionId = "optSkipPhoneticText";
                option.OptionFlag = ImportOptionFlag.SkipPhoneticText;
                option.Value = true;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.XLSX, Common.Types.XliffDocumentType.XLS });

                return option;
            }
        }

        /// <summary>
        /// The three MIF options share a single-format list of MIF and default to off. Each getter
        /// builds its own list, so changing one option's FormatSpecific leaves the others
        /// untouched.
        /// </summary>
        static BooleanImportOption MifExtractVariableDefinition
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_MIFExtractVariableDefinition;
                option.DescriptionId = "optMIFExtractVariableDefinition";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.MIF });

                return option;
            }
        }
        static BooleanImportOption MifExtractXRefDefinition
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_MIFExtractXrefDefinition;
                option.DescriptionId = "optMIFExtractXRefDefinition";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.MIF });

                return option;
            }
        }
        static BooleanImportOption MIfExctractParagraphDefinition
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_MIFExctractParagraphDefinition;
                option.DescriptionId = "optMIFExtractParagraphDefinition";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.MIF });

                return option;
            }
        }

        /// <summary>
        /// This option defaults to on with its flag. IDML documents also receive BreakOnBr, so
        /// GetFormatSpecificOptionsOnly(IDML) returns these two.
        /// </summary>
        static BooleanImportOption IdmlImportMasterSpreads
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_IdmlImportMasterSpreads;
                option.DescriptionId = "optIdmlImportMasterSpreads";
                option.OptionFlag = ImportOptionFlag.IdmlImportMasterSpreads;
                option.Value = true;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.IDML });

                return option;
            }
        }

        /// <summary>
        /// PPT comes before PPTX here, the reverse of SkipSpeakerNotes. The filters only test
        /// membership with Contains, so the order has no effect.
        /// </summary>
        static BooleanImportOption SkipHiddednPowerPointSlides
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_SkipHiddednPowerPointSlides;
                option.DescriptionId = "optSkipHiddednPowerPointSlides";
                option.OptionFlag = ImportOptionFlag.SkipHiddednPowerPointSlides;
                option.Value = true;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] { Common.Types.XliffDocumentType.PPT, Common.Types.XliffDocumentType.PPTX });

                return option;
            }
        }


        /// <summary>
        /// This option spans IDML, DOCX and DOC, each of which also has other specific options;
        /// DOCX, for instance, gets both this option and SkipHiddenText.
        /// </summary>
        static BooleanImportOption OptionBreakOnBr
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_BreakOnBr;
                option.DescriptionId = "optBreakOnBr";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[]
                {
                    Common.Types.XliffDocumentType.IDML,
                    Common.Types.XliffDocumentType.DOCX,
                    Common.Types.XliffDocumentType.DOC
                });

                return option;
            }
        }

        /// <summary>
        /// For XML this option sits beside ValidateImportFile, but only this one is written by
        /// ToXml.
        /// </summary>
        static BooleanImportOption OptionBreakOnEOL
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_BreakOnEOL;
                option.DescriptionId = "optBreakOnEOL";
                option.OptionFlag = ImportOptionFlag.None;
                option.Value = false;
                option.FormatSpecific = new List<Common.Types.XliffDocumentType>(new Common.Types.XliffDocumentType[] {
                    Common.Types.XliffDocumentType.HTML,
                    Common.Types.XliffDocumentType.XML
                });

                return option;
            }
        }

        /// <summary>
        /// Like TrackChanges, this option applies to every format, and it is on by default with its
        /// flag.
        /// </summary>
        static BooleanImportOption OptionCompressSkeleton
        {
            get
            {
                BooleanImportOption option = new BooleanImportOption();
                option.OptionId = OPTION_ID_CompressSkeleton;
                option.DescriptionId = "optCompressSkeleton";
                option.OptionFlag = ImportOptionFlag.CompressSkeleton;
                option.Value = true;

                return option;
            }
        }


        /// <summary>
        /// This is an extension method, usable as flags.Includes(ImportOptionFlag.X). It returns
        /// true only when every bit of subset is also set in set, so passing several flags at once
        /// asks whether all of them are present, not whether any one is.
        /// </summary>
        public static bool Includes(this ImportOptionFlag set, ImportOptionFlag subset)
        {
            return (set & subset) == subset;
        }

        /// <summary>
        /// ImportOptions.UpdateImportOptionFlag reads this map when a boolean option is set to
        /// true; if an id has no entry, the option's flag stays as it was. Keys must be distinct,
        /// because a duplicate in this initializer throws when the class is first used. The field
        /// is public and mutable, so entries changed at run time affect every later SetOptionValue
        /// call.
        /// </summary>
        public static Dictionary<string, ImportOptionFlag> OptionIdToOptionFlagMap = new Dictionary<string, ImportOptionFlag>
        {
            { OPTION_ID_BreakOnBr,                  ImportOptionFlag.BreakOnBr },
            { OPTION_ID_BreakOnEOL,                 ImportOptionFlag.BreakOnEOL },
            { OPTION_ID_CompressSkeleton,           ImportOptionFlag.CompressSkeleton },
            { OPTION_ID_DisableSegmentation,        ImportOptionFlag.DisableSegmentation },
            { OPTION_ID_IdmlImportMasterSpreads,    ImportOptionFlag.IdmlImportMasterSpreads },
            { OPTION_ID_MIFExctractParagraphDefinition, ImportOptionFlag.MIfExctractParagraphDefinition },
            { OPTION_ID_MIFExtractVariableDefinition,   ImportOptionFlag.MifExtractVariableDefinition },
            { OPTION_ID_MIFExtractXrefDefinition,       ImportOptionFlag.MifExtractXRefDefinition },
            { OPTION_ID_SkipHiddenCells,                ImportOptionFlag.SkipHiddenCells },
            { OPTION_ID_SkipHiddednPowerPointSlides,    ImportOptionFlag.SkipHiddednPowerPointSlides },
            { OPTION_ID_SkipHiddenText,                 ImportOptionFlag.SkipHiddenText },
            { OPTION_ID_SkipNonAlphabeticalSegments,    ImportOptionFlag.SkipNonAlphabeticalSegments },
            { OPTION_ID_SkipPhoneticText,               ImportOptionFlag.SkipPhoneticText },
            { OPTION_ID_SkipSpeakerNotes,               ImportOptionFlag.SkipSpeakerNotes },
            { OPTION_ID_SkipMasterSlides,               ImportOptionFlag.SkipMasterSlides },
            { OPTION_ID_TranslateWorksheetNames,        ImportOptionFlag.TranslateWorksheetNames },
            { OPTION_ID_TrackChanges,                   ImportOptionFlag.TrackChanges },
            { OPTION_ID_ValidateImportFile,             ImportOptionFlag.ValidateImportFile },
        };
    }
}
