namespace BridaVel.Resources {
    public partial class Localization {
        
        public static string PasswordDictionaryPolicyRuleSpecTemplate {
            get {
                return ResourceManager.GetString("PasswordDictionaryPolicyRuleSpecTemplate", resourceCulture);
            }
        }
        
        public static string PasswordHistoryPolicyRuleSpecTemplate {
            get {
                return ResourceManager.GetString("PasswordHistoryPolicyRuleSpecTemplate", resourceCulture);
            }
        }
        
        public static string PasswordLengthPolicyRuleSpecTemplateadmin {
            get {
                return ResourceManager.GetString("PasswordLengthPolicyRuleSpecTemplateadmin", resourceCulture);
            }
        }
        
        public static string PasswordLengthPolicyRuleSpecTemplateuser {
            get {
                return ResourceManager.GetString("PasswordLengthPolicyRuleSpecTemplateuser", resourceCulture);
            }
        }
        
        public static string PasswordPolicy_English {
            get {
                return ResourceManager.GetString("PasswordPolicy_English", resourceCulture);
            }
        }
        
        public static string PasswordPolicy_French {
            get {
                return ResourceManager.GetString("PasswordPolicy_French", resourceCulture);
            }
        }
        
        public static string PasswordPolicySettingNonCoherent {
            get {
                return ResourceManager.GetString("PasswordPolicySettingNonCoherent", resourceCulture);
            }
        }
        
        public static string Previewer_btnFit2Height_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnFit2Height_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnFit2Width_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnFit2Width_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnFit2Window_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnFit2Window_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnGoToPage_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnGoToPage_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnNextOccurence_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnNextOccurence_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnNextPage_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnNextPage_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnPreviousPage_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnPreviousPage_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnPrevOccurence_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnPrevOccurence_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnSync {
            get {
                return ResourceManager.GetString("Previewer_btnSync", resourceCulture);
            }
        }
        
        public static string Previewer_btnSync_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnSync_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnZoomIn_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnZoomIn_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_btnZoomOut_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_btnZoomOut_ToolTipText", resourceCulture);
            }
        }
        
        public static string Previewer_cbXSLTConfiguration_ToolTipText {
            get {
                return ResourceManager.GetString("Previewer_cbXSLTConfiguration_ToolTipText", resourceCulture);
            }
        }
        
        public static string PreviewNotSupported {
            get {
                return ResourceManager.GetString("PreviewNotSupported", resourceCulture);
            }
        }
        
        public static string QADuplicatesFilter {
            get {
                return ResourceManager.GetString("QADuplicatesFilter", resourceCulture);
            }
        }
        
        public static string QAInconsistenciesFilterSource {
            get {
                return ResourceManager.GetString("QAInconsistenciesFilterSource", resourceCulture);
            }
        }
        
        public static string QAInconsistenciesFilterTarget {
            get {
                return ResourceManager.GetString("QAInconsistenciesFilterTarget", resourceCulture);
            }
        }
        
        public static string QualityAssurance_Filters_AdditionalNumbers_Text {
            get {
                return ResourceManager.GetString("QualityAssurance_Filters_AdditionalNumbers_Text", resourceCulture);
            }
        }
        
        public static string QualityAssurance_Filters_IncorrectNumbersFormat_Text {
            get {
                return ResourceManager.GetString("QualityAssurance_Filters_IncorrectNumbersFormat_Text", resourceCulture);
            }
        }
        
        public static string QualityAssurance_Filters_MissingNumbers_Text {
            get {
                return ResourceManager.GetString("QualityAssurance_Filters_MissingNumbers_Text", resourceCulture);
            }
        }
        
        public static string QualityAssurance_Filters_Numbers_Off_Text {
            get {
                return ResourceManager.GetString("QualityAssurance_Filters_Numbers_Off_Text", resourceCulture);
            }
        }
        
        public static string quesWantContinue {
            get {
                return ResourceManager.GetString("quesWantContinue", resourceCulture);
            }
        }
        
        public static string Report_Close {
            get {
                return ResourceManager.GetString("Report_Close", resourceCulture);
            }
        }
        
        public static string Report_GroupBy {
            get {
                return ResourceManager.GetString("Report_GroupBy", resourceCulture);
            }
        }
        
        public static string Report_GroupBy_TranslationUnitId {
            get {
                return ResourceManager.GetString("Report_GroupBy_TranslationUnitId", resourceCulture);
            }
        }
        
        public static string Report_GroupBy_ValidationCriteria {
            get {
                return ResourceManager.GetString("Report_GroupBy_ValidationCriteria", resourceCulture);
            }
        }
        
        public static string Report_LineNumber {
            get {
                return ResourceManager.GetString("Report_LineNumber", resourceCulture);
            }
        }
        
        public static string Report_Print {
            get {
                return ResourceManager.GetString("Report_Print", resourceCulture);
            }
        }
        
        public static string Report_Save {
            get {
                return ResourceManager.GetString("Report_Save", resourceCulture);
            }
        }
        
        public static string Report_Source {
            get {
                return ResourceManager.GetString("Report_Source", resourceCulture);
            }
        }
        
        public static string Report_Target {
            get {
                return ResourceManager.GetString("Report_Target", resourceCulture);
            }
        }
        
        public static string Report_Title {
            get {
                return ResourceManager.GetString("Report_Title", resourceCulture);
            }
        }
        
        public static string ReusePasswords {
            get {
                return ResourceManager.GetString("ReusePasswords", resourceCulture);
            }
        }
        
        public static string RowsLock {
            get {
                return ResourceManager.GetString("RowsLock", resourceCulture);
            }
        }
        
        public static string RowsUnlock {
            get {
                return ResourceManager.GetString("RowsUnlock", resourceCulture);
            }
        }
        
        public static string strCreatingXLIFFFile {
            get {
                return ResourceManager.GetString("strCreatingXLIFFFile", resourceCulture);
            }
        }
        
        public static string strDone {
            get {
                return ResourceManager.GetString("strDone", resourceCulture);
            }
        }
        
        public static string strLoadingDocument {
            get {
                return ResourceManager.GetString("strLoadingDocument", resourceCulture);
            }
        }
        
        public static string strSegmentsFound {
            get {
                return ResourceManager.GetString("strSegmentsFound", resourceCulture);
            }
        }
        
        public static string SvgPreviewFailed {
            get {
                return ResourceManager.GetString("SvgPreviewFailed", resourceCulture);
            }
        }
        
        public static string SvgPreviewTitle {
            get {
                return ResourceManager.GetString("SvgPreviewTitle", resourceCulture);
            }
        }
        
        public static string TA_AddTerm_DuplicateTerm {
            get {
                return ResourceManager.GetString("TA_AddTerm_DuplicateTerm", resourceCulture);
            }
        }
        
        public static string TA_AddTerm_DuplicateTermTitle {
            get {
                return ResourceManager.GetString("TA_AddTerm_DuplicateTermTitle", resourceCulture);
            }
        }
        
        public static string TA_AddTerm_TermAddedSuccessfully {
            get {
                return ResourceManager.GetString("TA_AddTerm_TermAddedSuccessfully", resourceCulture);
            }
        }
        
        public static string TA_documentResultsLabel {
            get {
                return ResourceManager.GetString("TA_documentResultsLabel", resourceCulture);
            }
        }
        
        public static string TA_Formatting {
            get {
                return ResourceManager.GetString("TA_Formatting", resourceCulture);
            }
        }
        
        public static string TA_InContextTranslation {
            get {
                return ResourceManager.GetString("TA_InContextTranslation", resourceCulture);
            }
        }
        
        public static string TA_IndirectTranslation {
            get {
                return ResourceManager.GetString("TA_IndirectTranslation", resourceCulture);
            }
        }
        
        public static string TA_Owners_Alignment {
            get {
                return ResourceManager.GetString("TA_Owners_Alignment", resourceCulture);
            }
        }
        
        public static string TA_Owners_Document {
            get {
                return ResourceManager.GetString("TA_Owners_Document", resourceCulture);
            }
        }
        
        public static string TA_Owners_Segment {
            get {
                return ResourceManager.GetString("TA_Owners_Segment", resourceCulture);
            }
        }
        
        public static string TA_Owners_TextBase {
            get {
                return ResourceManager.GetString("TA_Owners_TextBase", resourceCulture);
            }
        }
        
        public static string TA_Placeables {
            get {
                return ResourceManager.GetString("TA_Placeables", resourceCulture);
            }
        }
        
        public static string TA_ReverseTranslation {
            get {
                return ResourceManager.GetString("TA_ReverseTranslation", resourceCulture);
            }
        }
        
        public static string TA_terminologyLabel {
            get {
                return ResourceManager.GetString("TA_terminologyLabel", resourceCulture);
            }
        }
        
        public static string TA_UnconfirmedAlignment {
            get {
                return ResourceManager.GetString("TA_UnconfirmedAlignment", resourceCulture);
            }
        }
        
        public static string TAFrame_addTermButton {
            get {
                return ResourceManager.GetString("TAFrame_addTermButton", resourceCulture);
            }
        }
        
        public static string TAFrame_colDocument {
            get {
                return ResourceManager.GetString("TAFrame_colDocument", resourceCulture);
            }
        }
        
        public static string TAFrame_colMatchPerc {
            get {
                return ResourceManager.GetString("TAFrame_colMatchPerc", resourceCulture);
            }
        }
        
        public static string TAFrame_colSource {
            get {
                return ResourceManager.GetString("TAFrame_colSource", resourceCulture);
            }
        }
        
        public static string TAFrame_colSourceTB {
            get {
                return ResourceManager.GetString("TAFrame_colSourceTB", resourceCulture);
            }
        }
        
        public static string TAFrame_colTermBase {
            get {
                return ResourceManager.GetString("TAFrame_colTermBase", resourceCulture);
            }
        }
        
        public static string TAFrame_colTranslation {
            get {
                return ResourceManager.GetString("TAFrame_colTranslation", resourceCulture);
            }
        }
        
        public static string TAFrame_colTranslationTB {
            get {
                return ResourceManager.GetString("TAFrame_colTranslationTB", resourceCulture);
            }
        }
        
        public static string TAFrame_columnShortCutNumber {
            get {
                return ResourceManager.GetString("TAFrame_columnShortCutNumber", resourceCulture);
            }
        }
        
        public static string TAFrame_label1 {
            get {
                return ResourceManager.GetString("TAFrame_label1", resourceCulture);
            }
        }
        
        public static string TAFrame_label2 {
            get {
                return ResourceManager.GetString("TAFrame_label2", resourceCulture);
            }
        }
        
        public static string TAFrame_label3 {
            get {
                return ResourceManager.GetString("TAFrame_label3", resourceCulture);
            }
        }
        
        public static string TAFrame_label4 {
            get {
                return ResourceManager.GetString("TAFrame_label4", resourceCulture);
            }
        }
        
        public static string TAFrame_label5 {
            get {
                return ResourceManager.GetString("TAFrame_label5", resourceCulture);
            }
        }
        
        public static string TAFrame_label6 {
            get {
                return ResourceManager.GetString("TAFrame_label6", resourceCulture);
            }
        }
        
        public static string TAFrame_lbDocumetMatches {
            get {
                return ResourceManager.GetString("TAFrame_lbDocumetMatches", resourceCulture);
            }
        }
        
        public static string TAFrame_lbTerminology {
            get {
                return ResourceManager.GetString("TAFrame_lbTerminology", resourceCulture);
            }
        }
        
        public static string TAFrame_lvDocumentsMetadataField {
            get {
                return ResourceManager.GetString("TAFrame_lvDocumentsMetadataField", resourceCulture);
            }
        }
        
        public static string TAFrame_lvDocumentsMetadataValue {
            get {
                return ResourceManager.GetString("TAFrame_lvDocumentsMetadataValue", resourceCulture);
            }
        }
        
        public static string TAFrame_reContextAlign {
            get {
                return ResourceManager.GetString("TAFrame_reContextAlign", resourceCulture);
            }
        }
        
        public static string TAFrame_reContextConfirm {
            get {
                return ResourceManager.GetString("TAFrame_reContextConfirm", resourceCulture);
            }
        }
        
        public static string TAFrame_reContextNext {
            get {
                return ResourceManager.GetString("TAFrame_reContextNext", resourceCulture);
            }
        }
        
        public static string TAFrame_reContextPrevious {
            get {
                return ResourceManager.GetString("TAFrame_reContextPrevious", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnAddTerm {
            get {
                return ResourceManager.GetString("TAFrame_tbtnAddTerm", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnBack {
            get {
                return ResourceManager.GetString("TAFrame_tbtnBack", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnBold {
            get {
                return ResourceManager.GetString("TAFrame_tbtnBold", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnContext {
            get {
                return ResourceManager.GetString("TAFrame_tbtnContext", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnExtend {
            get {
                return ResourceManager.GetString("TAFrame_tbtnExtend", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnHorizontal {
            get {
                return ResourceManager.GetString("TAFrame_tbtnHorizontal", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnItalics {
            get {
                return ResourceManager.GetString("TAFrame_tbtnItalics", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnLayout {
            get {
                return ResourceManager.GetString("TAFrame_tbtnLayout", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnReplace {
            get {
                return ResourceManager.GetString("TAFrame_tbtnReplace", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnReplaceAll {
            get {
                return ResourceManager.GetString("TAFrame_tbtnReplaceAll", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnShrink {
            get {
                return ResourceManager.GetString("TAFrame_tbtnShrink", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnSkip {
            get {
                return ResourceManager.GetString("TAFrame_tbtnSkip", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnUnderline {
            get {
                return ResourceManager.GetString("TAFrame_tbtnUnderline", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnUndo {
            get {
                return ResourceManager.GetString("TAFrame_tbtnUndo", resourceCulture);
            }
        }
        
        public static string TAFrame_tbtnVertical {
            get {
                return ResourceManager.GetString("TAFrame_tbtnVertical", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripMenuCopy {
            get {
                return ResourceManager.GetString("TAFrame_toolStripMenuCopy", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripMenuInsert {
            get {
                return ResourceManager.GetString("TAFrame_toolStripMenuInsert", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripSourceContextMenuCopy {
            get {
                return ResourceManager.GetString("TAFrame_toolStripSourceContextMenuCopy", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripSourceContextMenuInsert {
            get {
                return ResourceManager.GetString("TAFrame_toolStripSourceContextMenuInsert", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripTargetContextMenuCopy {
            get {
                return ResourceManager.GetString("TAFrame_toolStripTargetContextMenuCopy", resourceCulture);
            }
        }
        
        public static string TAFrame_toolStripTargetContextMenuInsert {
            get {
                return ResourceManager.GetString("TAFrame_toolStripTargetContextMenuInsert", resourceCulture);
            }
        }
        
        public static string TAFrame_wordAlignResultSearchMenuItem {
            get {
                return ResourceManager.GetString("TAFrame_wordAlignResultSearchMenuItem", resourceCulture);
            }
        }
        
        public static string TermBaseRecord {
            get {
                return ResourceManager.GetString("TermBaseRecord", resourceCulture);
            }
        }
        
        public static string TextBaseCanNotBeAdded {
            get {
                return ResourceManager.GetString("TextBaseCanNotBeAdded", resourceCulture);
            }
        }
        
        public static string tipTSAdd {
            get {
                return ResourceManager.GetString("tipTSAdd", resourceCulture);
            }
        }
        
        public static string tipTSDoNotAdd {
            get {
                return ResourceManager.GetString("tipTSDoNotAdd", resourceCulture);
            }
        }
        
        public static string toolStripCheckBoxMaxLengthText {
            get {
                return ResourceManager.GetString("toolStripCheckBoxMaxLengthText", resourceCulture);
            }
        }
        
        public static string TranslationAgent_AddTerm_DuplicateTerm {
            get {
                return ResourceManager.GetString("TranslationAgent_AddTerm_DuplicateTerm", resourceCulture);
            }
        }
        
        public static string TranslationAgent_AddTerm_DuplicateTermTitle {
            get {
                return ResourceManager.GetString("TranslationAgent_AddTerm_DuplicateTermTitle", resourceCulture);
            }
        }
        
        public static string TranslationAgent_AddTerm_TermAddedSuccessfully {
            get {
                return ResourceManager.GetString("TranslationAgent_AddTerm_TermAddedSuccessfully", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentMatches_Document {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentMatches_Document", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentMatches_Match {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentMatches_Match", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentMatches_MatchingTranslation {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentMatches_MatchingTranslation", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentMatches_Source {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentMatches_Source", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentMatches_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentMatches_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_DocumentResultsLabel {
            get {
                return ResourceManager.GetString("TranslationAgent_DocumentResultsLabel", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Formatting {
            get {
                return ResourceManager.GetString("TranslationAgent_Formatting", resourceCulture);
            }
        }
        
        public static string TranslationAgent_InContextTranslation {
            get {
                return ResourceManager.GetString("TranslationAgent_InContextTranslation", resourceCulture);
            }
        }
        
        public static string TranslationAgent_IndirectTranslation {
            get {
                return ResourceManager.GetString("TranslationAgent_IndirectTranslation", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Owners_Alignment {
            get {
                return ResourceManager.GetString("TranslationAgent_Owners_Alignment", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Owners_Document {
            get {
                return ResourceManager.GetString("TranslationAgent_Owners_Document", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Owners_Segment {
            get {
                return ResourceManager.GetString("TranslationAgent_Owners_Segment", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Owners_TextBase {
            get {
                return ResourceManager.GetString("TranslationAgent_Owners_TextBase", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Placeables {
            get {
                return ResourceManager.GetString("TranslationAgent_Placeables", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ReverseTranslation {
            get {
                return ResourceManager.GetString("TranslationAgent_ReverseTranslation", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Source_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_Source_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_SourceContext_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_SourceContext_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TargetContext_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_TargetContext_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TerminologyLabel {
            get {
                return ResourceManager.GetString("TranslationAgent_TerminologyLabel", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TerminologyMatches_Source {
            get {
                return ResourceManager.GetString("TranslationAgent_TerminologyMatches_Source", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TerminologyMatches_TermBase {
            get {
                return ResourceManager.GetString("TranslationAgent_TerminologyMatches_TermBase", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TerminologyMatches_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_TerminologyMatches_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_TerminologyMatches_Translation {
            get {
                return ResourceManager.GetString("TranslationAgent_TerminologyMatches_Translation", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_AddTerm {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_AddTerm", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Back {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Back", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Context {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Context", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Extend {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Extend", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Layout {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Layout", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Options {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Options", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Replace {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Replace", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_ReplaceAll {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_ReplaceAll", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Shrink {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Shrink", resourceCulture);
            }
        }
        
        public static string TranslationAgent_ToolBar_Skip {
            get {
                return ResourceManager.GetString("TranslationAgent_ToolBar_Skip", resourceCulture);
            }
        }
        
        public static string TranslationAgent_Translation_Title {
            get {
                return ResourceManager.GetString("TranslationAgent_Translation_Title", resourceCulture);
            }
        }
        
        public static string TranslationAgent_UnconfirmedAlignment {
            get {
                return ResourceManager.GetString("TranslationAgent_UnconfirmedAlignment", resourceCulture);
            }
        }
        
        public static string translationUnitID {
            get {
                return ResourceManager.GetString("translationUnitID", resourceCulture);
            }
        }
        
        public static string UdfDefinitionCanNotBeLoaded {
            get {
                return ResourceManager.GetString("UdfDefinitionCanNotBeLoaded", resourceCulture);
            }
        }
        
        public static string UppercasePasswordPolicyRuleSpecTemplate {
            get {
                return ResourceManager.GetString("UppercasePasswordPolicyRuleSpecTemplate", resourceCulture);
            }
        }
        
        public static string UserPwdMin {
            get {
                return ResourceManager.GetString("UserPwdMin", resourceCulture);
            }
        }
        
        public static string ValidationCriteria_Cancel {
            get {
                return ResourceManager.GetString("ValidationCriteria_Cancel", resourceCulture);
            }
        }
        
        public static string ValidationCriteria_Criteria {
            get {
                return ResourceManager.GetString("ValidationCriteria_Criteria", resourceCulture);
            }
        }
        
        public static string ValidationCriteria_Ok {
            get {
                return ResourceManager.GetString("ValidationCriteria_Ok", resourceCulture);
            }
        }
        
        public static string ValidationCriteria_Title {
            get {
                return ResourceManager.GetString("ValidationCriteria_Title", resourceCulture);
            }
        }
        
        public static string validationMessage {
            get {
                return ResourceManager.GetString("validationMessage", resourceCulture);
            }
        }
        
        public static string validationReportHtmlFooter {
            get {
                return ResourceManager.GetString("validationReportHtmlFooter", resourceCulture);
            }
        }
        
        public static string validationReportHtmlHeader {
            get {
                return ResourceManager.GetString("validationReportHtmlHeader", resourceCulture);
            }
        }
        
        public static string validationReportHtmlHeaderTitle {
            get {
                return ResourceManager.GetString("validationReportHtmlHeaderTitle", resourceCulture);
            }
        }
        
        public static string validationReportHtmlSectionHeader {
            get {
                return ResourceManager.GetString("validationReportHtmlSectionHeader", resourceCulture);
            }
        }
        
        public static string validationReportHtmlSectionItem {
            get {
                return ResourceManager.GetString("validationReportHtmlSectionItem", resourceCulture);
            }
        }
        
        public static string validationReportHtmlSectionItemTuId {
            get {
                return ResourceManager.GetString("validationReportHtmlSectionItemTuId", resourceCulture);
            }
        }
        
        public static string validationReportTitle {
            get {
                return ResourceManager.GetString("validationReportTitle", resourceCulture);
            }
        }
        
        public static string WordAlignStats___this {
            get {
                return ResourceManager.GetString("WordAlignStats___this", resourceCulture);
            }
        }
        
        public static string WordAlignStats_chooseButton {
            get {
                return ResourceManager.GetString("WordAlignStats_chooseButton", resourceCulture);
            }
        }
        
        public static string WordAlignStats_closeButton {
            get {
                return ResourceManager.GetString("WordAlignStats_closeButton", resourceCulture);
            }
        }
        
        public static string WordAlignStats_frequencyColumn {
            get {
                return ResourceManager.GetString("WordAlignStats_frequencyColumn", resourceCulture);
            }
        }
        
        public static string WordAlignStats_label1 {
            get {
                return ResourceManager.GetString("WordAlignStats_label1", resourceCulture);
            }
        }
        
        public static string WordAlignStats_translationColumn {
            get {
                return ResourceManager.GetString("WordAlignStats_translationColumn", resourceCulture);
            }
        }
        
        public static string WordCount_NonTranslated {
            get {
                return ResourceManager.GetString("WordCount_NonTranslated", resourceCulture);
            }
        }
        
        public static string WordCount_NonTranslatedCharacters {
            get {
                return ResourceManager.GetString("WordCount_NonTranslatedCharacters", resourceCulture);
            }
        }
        
        public static string WordCount_NonTranslatedClose {
            get {
                return ResourceManager.GetString("WordCount_NonTranslatedClose", resourceCulture);
            }
        }
        
        public static string WordCount_NonTranslatedSegments {
            get {
                return ResourceManager.GetString("WordCount_NonTranslatedSegments", resourceCulture);
            }
        }
        
        public static string WordCount_NonTranslatedWords {
            get {
                return ResourceManager.GetString("WordCount_NonTranslatedWords", resourceCulture);
            }
        }
        
        public static string WordCount_Segments {
            get {
                return ResourceManager.GetString("WordCount_Segments", resourceCulture);
            }
        }
        
        public static string WordCount_Title {
            get {
                return ResourceManager.GetString("WordCount_Title", resourceCulture);
            }
        }
        
        public static string WordCount_Total {
            get {
                return ResourceManager.GetString("WordCount_Total", resourceCulture);
            }
        }
        
        public static string WordCount_TotalCharacters {
            get {
                return ResourceManager.GetString("WordCount_TotalCharacters", resourceCulture);
            }
        }
        
        public static string WordCount_TotalSource {
            get {
                return ResourceManager.GetString("WordCount_TotalSource", resourceCulture);
            }
        }
        
        public static string WordCount_TotalTarget {
            get {
                return ResourceManager.GetString("WordCount_TotalTarget", resourceCulture);
            }
        }
        
        public static string WordCount_TotalWords {
            get {
                return ResourceManager.GetString("WordCount_TotalWords", resourceCulture);
            }
        }
        
        public static string XEBrowser___this {
            get {
                return ResourceManager.GetString("XEBrowser___this", resourceCulture);
            }
        }
        
        public static string XEGridControl_contextMenuRowsDuplicateSource {
            get {
                return ResourceManager.GetString("XEGridControl_contextMenuRowsDuplicateSource", resourceCulture);
            }
        }
        
        public static string XEGridControl_contextMenuRowsLock {
            get {
                return ResourceManager.GetString("XEGridControl_contextMenuRowsLock", resourceCulture);
            }
        }
        
        public static string XEGridControl_contextMenuRowsSelectAll {
            get {
                return ResourceManager.GetString("XEGridControl_contextMenuRowsSelectAll", resourceCulture);
            }
        }
        
        public static string XEGridControl_contextMenuRowsTranslationState {
            get {
                return ResourceManager.GetString("XEGridControl_contextMenuRowsTranslationState", resourceCulture);
            }
        }
        
        public static string XEGridControl_lbTest {
            get {
                return ResourceManager.GetString("XEGridControl_lbTest", resourceCulture);
            }
        }
        
        public static string XEGridControl_splitContainer {
            get {
                return ResourceManager.GetString("XEGridControl_splitContainer", resourceCulture);
            }
        }
        
        public static string XENoteControl_label1 {
            get {
                return ResourceManager.GetString("XENoteControl_label1", resourceCulture);
            }
        }
        
        public static string XENoteControl_label2 {
            get {
                return ResourceManager.GetString("XENoteControl_label2", resourceCulture);
            }
        }
        
        public static string XENoteControl_label3 {
            get {
                return ResourceManager.GetString("XENoteControl_label3", resourceCulture);
            }
        }
        
        public static string XENoteControl_label4 {
            get {
                return ResourceManager.GetString("XENoteControl_label4", resourceCulture);
            }
        }
        
        public static string XENoteListControl_bnAddNote {
            get {
                return ResourceManager.GetString("XENoteListControl_bnAddNote", resourceCulture);
            }
        }
        
        public static string XEStateControl_lbState {
            get {
                return ResourceManager.GetString("XEStateControl_lbState", resourceCulture);
            }
        }
        
        public static string XEStateControl_tbDescription {
            get {
                return ResourceManager.GetString("XEStateControl_tbDescription", resourceCulture);
            }
        }
        
        public static string Xliff_Close {
            get {
                return ResourceManager.GetString("Xliff_Close", resourceCulture);
            }
        }
    }
}
