namespace BridaVel.Resources {
    public partial class Localization {
        
        public static string exOriginalNotFound {
            get {
                return ResourceManager.GetString("exOriginalNotFound", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm___this {
            get {
                return ResourceManager.GetString("FetchFromWebForm___this", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_bnClose {
            get {
                return ResourceManager.GetString("FetchFromWebForm_bnClose", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_bnCopy {
            get {
                return ResourceManager.GetString("FetchFromWebForm_bnCopy", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_bnGo {
            get {
                return ResourceManager.GetString("FetchFromWebForm_bnGo", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_cbDebug {
            get {
                return ResourceManager.GetString("FetchFromWebForm_cbDebug", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_lbPassword {
            get {
                return ResourceManager.GetString("FetchFromWebForm_lbPassword", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_lbSearch {
            get {
                return ResourceManager.GetString("FetchFromWebForm_lbSearch", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_lbServer {
            get {
                return ResourceManager.GetString("FetchFromWebForm_lbServer", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_lbUserName {
            get {
                return ResourceManager.GetString("FetchFromWebForm_lbUserName", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_rbTermBase {
            get {
                return ResourceManager.GetString("FetchFromWebForm_rbTermBase", resourceCulture);
            }
        }
        
        public static string FetchFromWebForm_rbTextBase {
            get {
                return ResourceManager.GetString("FetchFromWebForm_rbTextBase", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions___this {
            get {
                return ResourceManager.GetString("FetchFromWebOptions___this", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_bnCancel {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_bnCancel", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_bnOk {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_bnOk", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_cbSyncTermBase {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_cbSyncTermBase", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbSourceLang {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbSourceLang", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTargetLang {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTargetLang", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTermBasePassword {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTermBasePassword", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTermBaseServer {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTermBaseServer", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTermBaseUserName {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTermBaseUserName", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTextBasePassword {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTextBasePassword", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTextBaseServer {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTextBaseServer", resourceCulture);
            }
        }
        
        public static string FetchFromWebOptions_lbTextBaseUserName {
            get {
                return ResourceManager.GetString("FetchFromWebOptions_lbTextBaseUserName", resourceCulture);
            }
        }
        
        public static string filterDescription_Duplicates {
            get {
                return ResourceManager.GetString("filterDescription_Duplicates", resourceCulture);
            }
        }
        
        public static string filterDescription_ExactMatch {
            get {
                return ResourceManager.GetString("filterDescription_ExactMatch", resourceCulture);
            }
        }
        
        public static string filterDescription_FuzzyMatch {
            get {
                return ResourceManager.GetString("filterDescription_FuzzyMatch", resourceCulture);
            }
        }
        
        public static string filterDescription_Inconsistencies {
            get {
                return ResourceManager.GetString("filterDescription_Inconsistencies", resourceCulture);
            }
        }
        
        public static string filterDescription_Locked {
            get {
                return ResourceManager.GetString("filterDescription_Locked", resourceCulture);
            }
        }
        
        public static string filterDescription_MachineTranslated {
            get {
                return ResourceManager.GetString("filterDescription_MachineTranslated", resourceCulture);
            }
        }
        
        public static string filterDescription_ManuallyTranslated {
            get {
                return ResourceManager.GetString("filterDescription_ManuallyTranslated", resourceCulture);
            }
        }
        
        public static string filterDescription_MissingParantheses {
            get {
                return ResourceManager.GetString("filterDescription_MissingParantheses", resourceCulture);
            }
        }
        
        public static string filterDescription_MissingQuotations {
            get {
                return ResourceManager.GetString("filterDescription_MissingQuotations", resourceCulture);
            }
        }
        
        public static string filterDescription_MissingTags {
            get {
                return ResourceManager.GetString("filterDescription_MissingTags", resourceCulture);
            }
        }
        
        public static string filterDescription_MissingTerminology {
            get {
                return ResourceManager.GetString("filterDescription_MissingTerminology", resourceCulture);
            }
        }
        
        public static string filterDescription_NonTranslated {
            get {
                return ResourceManager.GetString("filterDescription_NonTranslated", resourceCulture);
            }
        }
        
        public static string filterDescription_Numbers {
            get {
                return ResourceManager.GetString("filterDescription_Numbers", resourceCulture);
            }
        }
        
        public static string filterDescription_PartialTranslation {
            get {
                return ResourceManager.GetString("filterDescription_PartialTranslation", resourceCulture);
            }
        }
        
        public static string filterDescription_Placeables {
            get {
                return ResourceManager.GetString("filterDescription_Placeables", resourceCulture);
            }
        }
        
        public static string filterDescription_PropagationMemory {
            get {
                return ResourceManager.GetString("filterDescription_PropagationMemory", resourceCulture);
            }
        }
        
        public static string filterDescription_SpellingMistakes {
            get {
                return ResourceManager.GetString("filterDescription_SpellingMistakes", resourceCulture);
            }
        }
        
        public static string filterDescription_TargetIdentical2Source {
            get {
                return ResourceManager.GetString("filterDescription_TargetIdentical2Source", resourceCulture);
            }
        }
        
        public static string filterDescription_TrackChanges {
            get {
                return ResourceManager.GetString("filterDescription_TrackChanges", resourceCulture);
            }
        }
        
        public static string filterDescription_TransExceedsMaxCharacterCount {
            get {
                return ResourceManager.GetString("filterDescription_TransExceedsMaxCharacterCount", resourceCulture);
            }
        }
        
        public static string filterDescription_TransExceedsMaxChars {
            get {
                return ResourceManager.GetString("filterDescription_TransExceedsMaxChars", resourceCulture);
            }
        }
        
        public static string filterDescription_TransExceedsMaxLength {
            get {
                return ResourceManager.GetString("filterDescription_TransExceedsMaxLength", resourceCulture);
            }
        }
        
        public static string filterDescription_TranslationState {
            get {
                return ResourceManager.GetString("filterDescription_TranslationState", resourceCulture);
            }
        }
        
        public static string filterDescription_WithNotes {
            get {
                return ResourceManager.GetString("filterDescription_WithNotes", resourceCulture);
            }
        }
        
        public static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_AND {
            get {
                return ResourceManager.GetString("FiltersUserControl_AND", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_Apply {
            get {
                return ResourceManager.GetString("FiltersUserControl_Apply", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_Cancel {
            get {
                return ResourceManager.GetString("FiltersUserControl_Cancel", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_Clear {
            get {
                return ResourceManager.GetString("FiltersUserControl_Clear", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_CombineFiltersUsing {
            get {
                return ResourceManager.GetString("FiltersUserControl_CombineFiltersUsing", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_Ok {
            get {
                return ResourceManager.GetString("FiltersUserControl_Ok", resourceCulture);
            }
        }
        
        public static string FiltersUserControl_OR {
            get {
                return ResourceManager.GetString("FiltersUserControl_OR", resourceCulture);
            }
        }
        
        public static string FindAsFilter_Button {
            get {
                return ResourceManager.GetString("FindAsFilter_Button", resourceCulture);
            }
        }
        
        public static string FindAsFilter_Label {
            get {
                return ResourceManager.GetString("FindAsFilter_Label", resourceCulture);
            }
        }
        
        public static string FindAsFilter_Title {
            get {
                return ResourceManager.GetString("FindAsFilter_Title", resourceCulture);
            }
        }
        
        public static string FindReplace_ApplyAsFilter {
            get {
                return ResourceManager.GetString("FindReplace_ApplyAsFilter", resourceCulture);
            }
        }
        
        public static string FindReplace_ApplyAsFilter_Button {
            get {
                return ResourceManager.GetString("FindReplace_ApplyAsFilter_Button", resourceCulture);
            }
        }
        
        public static string FindReplace_ApplyAsFilter_Label {
            get {
                return ResourceManager.GetString("FindReplace_ApplyAsFilter_Label", resourceCulture);
            }
        }
        
        public static string FindReplace_ApplyAsFilter_Title {
            get {
                return ResourceManager.GetString("FindReplace_ApplyAsFilter_Title", resourceCulture);
            }
        }
        
        public static string FindReplace_Cancel {
            get {
                return ResourceManager.GetString("FindReplace_Cancel", resourceCulture);
            }
        }
        
        public static string FindReplace_Find {
            get {
                return ResourceManager.GetString("FindReplace_Find", resourceCulture);
            }
        }
        
        public static string FindReplace_FindWhat {
            get {
                return ResourceManager.GetString("FindReplace_FindWhat", resourceCulture);
            }
        }
        
        public static string FindReplace_Replace {
            get {
                return ResourceManager.GetString("FindReplace_Replace", resourceCulture);
            }
        }
        
        public static string FindReplace_ReplaceAll {
            get {
                return ResourceManager.GetString("FindReplace_ReplaceAll", resourceCulture);
            }
        }
        
        public static string FindReplace_ReplaceWith {
            get {
                return ResourceManager.GetString("FindReplace_ReplaceWith", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_Direction {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_Direction", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_Direction_Down {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_Direction_Down", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_Direction_Up {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_Direction_Up", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_FindInBoth {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_FindInBoth", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_FindInSource {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_FindInSource", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_FindInTarget {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_FindInTarget", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_MatchCase {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_MatchCase", resourceCulture);
            }
        }
        
        public static string FindReplace_SearchOptions_WholeWordOnly {
            get {
                return ResourceManager.GetString("FindReplace_SearchOptions_WholeWordOnly", resourceCulture);
            }
        }
        
        public static string FindReplace_Title {
            get {
                return ResourceManager.GetString("FindReplace_Title", resourceCulture);
            }
        }
        
        public static string FormAbout___this {
            get {
                return ResourceManager.GetString("FormAbout___this", resourceCulture);
            }
        }
        
        public static string FormAbout_labelCopyright {
            get {
                return ResourceManager.GetString("FormAbout_labelCopyright", resourceCulture);
            }
        }
        
        public static string FormAbout_labelProductName {
            get {
                return ResourceManager.GetString("FormAbout_labelProductName", resourceCulture);
            }
        }
        
        public static string FormAbout_labelVersion {
            get {
                return ResourceManager.GetString("FormAbout_labelVersion", resourceCulture);
            }
        }
        
        public static string FormAbout_okButton {
            get {
                return ResourceManager.GetString("FormAbout_okButton", resourceCulture);
            }
        }
        
        public static string FormAbout_textBoxDescription {
            get {
                return ResourceManager.GetString("FormAbout_textBoxDescription", resourceCulture);
            }
        }
        
        public static string FormConfig___this {
            get {
                return ResourceManager.GetString("FormConfig___this", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonAddFromXml {
            get {
                return ResourceManager.GetString("FormConfig_buttonAddFromXml", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonAttributeAdd {
            get {
                return ResourceManager.GetString("FormConfig_buttonAttributeAdd", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonAttributeDelete {
            get {
                return ResourceManager.GetString("FormConfig_buttonAttributeDelete", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonAttributeModify {
            get {
                return ResourceManager.GetString("FormConfig_buttonAttributeModify", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonCancel {
            get {
                return ResourceManager.GetString("FormConfig_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonElementAdd {
            get {
                return ResourceManager.GetString("FormConfig_buttonElementAdd", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonElementDelete {
            get {
                return ResourceManager.GetString("FormConfig_buttonElementDelete", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonElementModify {
            get {
                return ResourceManager.GetString("FormConfig_buttonElementModify", resourceCulture);
            }
        }
        
        public static string FormConfig_buttonOK {
            get {
                return ResourceManager.GetString("FormConfig_buttonOK", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderAttributeName {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderAttributeName", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderEmptyTag {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderEmptyTag", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderName {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderName", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderTagXPath {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderTagXPath", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderType {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderType", resourceCulture);
            }
        }
        
        public static string FormConfig_columnHeaderXPath {
            get {
                return ResourceManager.GetString("FormConfig_columnHeaderXPath", resourceCulture);
            }
        }
        
        public static string FormConfig_columnName {
            get {
                return ResourceManager.GetString("FormConfig_columnName", resourceCulture);
            }
        }
        
        public static string FormConfig_columnValue {
            get {
                return ResourceManager.GetString("FormConfig_columnValue", resourceCulture);
            }
        }
        
        public static string FormConfig_groupBox1 {
            get {
                return ResourceManager.GetString("FormConfig_groupBox1", resourceCulture);
            }
        }
        
        public static string FormConfig_groupBox2 {
            get {
                return ResourceManager.GetString("FormConfig_groupBox2", resourceCulture);
            }
        }
        
        public static string FormConfig_groupBoxXMLBased {
            get {
                return ResourceManager.GetString("FormConfig_groupBoxXMLBased", resourceCulture);
            }
        }
        
        public static string FormConfig_label1 {
            get {
                return ResourceManager.GetString("FormConfig_label1", resourceCulture);
            }
        }
        
        public static string FormConfig_label2 {
            get {
                return ResourceManager.GetString("FormConfig_label2", resourceCulture);
            }
        }
        
        public static string FormConfig_label3 {
            get {
                return ResourceManager.GetString("FormConfig_label3", resourceCulture);
            }
        }
        
        public static string FormConfig_labelCode {
            get {
                return ResourceManager.GetString("FormConfig_labelCode", resourceCulture);
            }
        }
        
        public static string FormConfig_labelDefaultExt {
            get {
                return ResourceManager.GetString("FormConfig_labelDefaultExt", resourceCulture);
            }
        }
        
        public static string FormConfig_labelDescription {
            get {
                return ResourceManager.GetString("FormConfig_labelDescription", resourceCulture);
            }
        }
        
        public static string FormConfig_labelExtList {
            get {
                return ResourceManager.GetString("FormConfig_labelExtList", resourceCulture);
            }
        }
        
        public static string FormConfig_labelType {
            get {
                return ResourceManager.GetString("FormConfig_labelType", resourceCulture);
            }
        }
        
        public static string FormConfig_labelXmlDOCTYPE {
            get {
                return ResourceManager.GetString("FormConfig_labelXmlDOCTYPE", resourceCulture);
            }
        }
        
        public static string FormConfig_labelXmlRootTags {
            get {
                return ResourceManager.GetString("FormConfig_labelXmlRootTags", resourceCulture);
            }
        }
        
        public static string FormConfig_mifEdit {
            get {
                return ResourceManager.GetString("FormConfig_mifEdit", resourceCulture);
            }
        }
        
        public static string FormConfig_toolTipXmlDOCTYPE {
            get {
                return ResourceManager.GetString("FormConfig_toolTipXmlDOCTYPE", resourceCulture);
            }
        }
        
        public static string FormConfigAttribute___this {
            get {
                return ResourceManager.GetString("FormConfigAttribute___this", resourceCulture);
            }
        }
        
        public static string FormConfigAttribute_button1 {
            get {
                return ResourceManager.GetString("FormConfigAttribute_button1", resourceCulture);
            }
        }
        
        public static string FormConfigAttribute_button2 {
            get {
                return ResourceManager.GetString("FormConfigAttribute_button2", resourceCulture);
            }
        }
        
        public static string FormConfigAttribute_label1 {
            get {
                return ResourceManager.GetString("FormConfigAttribute_label1", resourceCulture);
            }
        }
        
        public static string FormConfigAttribute_label2 {
            get {
                return ResourceManager.GetString("FormConfigAttribute_label2", resourceCulture);
            }
        }
        
        public static string FormConfigElement___this {
            get {
                return ResourceManager.GetString("FormConfigElement___this", resourceCulture);
            }
        }
        
        public static string FormConfigElement_buttonCancel {
            get {
                return ResourceManager.GetString("FormConfigElement_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormConfigElement_buttonOK {
            get {
                return ResourceManager.GetString("FormConfigElement_buttonOK", resourceCulture);
            }
        }
        
        public static string FormConfigElement_checkBoxEmptyTag {
            get {
                return ResourceManager.GetString("FormConfigElement_checkBoxEmptyTag", resourceCulture);
            }
        }
        
        public static string FormConfigElement_label1 {
            get {
                return ResourceManager.GetString("FormConfigElement_label1", resourceCulture);
            }
        }
        
        public static string FormConfigElement_label2 {
            get {
                return ResourceManager.GetString("FormConfigElement_label2", resourceCulture);
            }
        }
        
        public static string FormConfigElement_label3 {
            get {
                return ResourceManager.GetString("FormConfigElement_label3", resourceCulture);
            }
        }
        
        public static string FormConfigList___this {
            get {
                return ResourceManager.GetString("FormConfigList___this", resourceCulture);
            }
        }
        
        public static string FormConfigList_buttonClose {
            get {
                return ResourceManager.GetString("FormConfigList_buttonClose", resourceCulture);
            }
        }
        
        public static string FormConfigList_buttonDelete {
            get {
                return ResourceManager.GetString("FormConfigList_buttonDelete", resourceCulture);
            }
        }
        
        public static string FormConfigList_buttonEdit {
            get {
                return ResourceManager.GetString("FormConfigList_buttonEdit", resourceCulture);
            }
        }
        
        public static string FormConfigList_buttonNew {
            get {
                return ResourceManager.GetString("FormConfigList_buttonNew", resourceCulture);
            }
        }
        
        public static string FormConfigList_export {
            get {
                return ResourceManager.GetString("FormConfigList_export", resourceCulture);
            }
        }
        
        public static string FormConfigList_groupBox1 {
            get {
                return ResourceManager.GetString("FormConfigList_groupBox1", resourceCulture);
            }
        }
        
        public static string FormConfigList_import {
            get {
                return ResourceManager.GetString("FormConfigList_import", resourceCulture);
            }
        }
        
        public static string FormConfigOption___this {
            get {
                return ResourceManager.GetString("FormConfigOption___this", resourceCulture);
            }
        }
        
        public static string FormConfigOption_button1 {
            get {
                return ResourceManager.GetString("FormConfigOption_button1", resourceCulture);
            }
        }
        
        public static string FormConfigOption_button2 {
            get {
                return ResourceManager.GetString("FormConfigOption_button2", resourceCulture);
            }
        }
        
        public static string FormConfigOption_label1 {
            get {
                return ResourceManager.GetString("FormConfigOption_label1", resourceCulture);
            }
        }
        
        public static string FormConfigOption_label2 {
            get {
                return ResourceManager.GetString("FormConfigOption_label2", resourceCulture);
            }
        }
        
        public static string FormCultureList___this {
            get {
                return ResourceManager.GetString("FormCultureList___this", resourceCulture);
            }
        }
        
        public static string FormCultureList_buttonCancel {
            get {
                return ResourceManager.GetString("FormCultureList_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormCultureList_buttonOK {
            get {
                return ResourceManager.GetString("FormCultureList_buttonOK", resourceCulture);
            }
        }
        
        public static string FormCultureList_columnCultureCode {
            get {
                return ResourceManager.GetString("FormCultureList_columnCultureCode", resourceCulture);
            }
        }
        
        public static string FormCultureList_columnISOCode {
            get {
                return ResourceManager.GetString("FormCultureList_columnISOCode", resourceCulture);
            }
        }
        
        public static string FormCultureList_columnName {
            get {
                return ResourceManager.GetString("FormCultureList_columnName", resourceCulture);
            }
        }
        
        public static string FormCultureList_groupBox1 {
            get {
                return ResourceManager.GetString("FormCultureList_groupBox1", resourceCulture);
            }
        }
        
        public static string FormCultureList_groupBox2 {
            get {
                return ResourceManager.GetString("FormCultureList_groupBox2", resourceCulture);
            }
        }
        
        public static string FormCultureList_label1 {
            get {
                return ResourceManager.GetString("FormCultureList_label1", resourceCulture);
            }
        }
        
        public static string FormCultureList_label2 {
            get {
                return ResourceManager.GetString("FormCultureList_label2", resourceCulture);
            }
        }
        
        public static string FormCultureList_label3 {
            get {
                return ResourceManager.GetString("FormCultureList_label3", resourceCulture);
            }
        }
        
        public static string FormCultureList_label4 {
            get {
                return ResourceManager.GetString("FormCultureList_label4", resourceCulture);
            }
        }
        
        public static string FormCultureList_label5 {
            get {
                return ResourceManager.GetString("FormCultureList_label5", resourceCulture);
            }
        }
        
        public static string FormEditor___this {
            get {
                return ResourceManager.GetString("FormEditor___this", resourceCulture);
            }
        }
        
        public static string FormEditor_clearToolStripMenuItem {
            get {
                return ResourceManager.GetString("FormEditor_clearToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string FormEditor_filtersToolStripMenuItem {
            get {
                return ResourceManager.GetString("FormEditor_filtersToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string FormEditor_QualityAssurance_FiltersGo {
            get {
                return ResourceManager.GetString("FormEditor_QualityAssurance_FiltersGo", resourceCulture);
            }
        }
        
        public static string FormEditor_ribbonPanelMergeContainer {
            get {
                return ResourceManager.GetString("FormEditor_ribbonPanelMergeContainer", resourceCulture);
            }
        }
        
        public static string FormEditor_ribbonPanelMergeContainer2 {
            get {
                return ResourceManager.GetString("FormEditor_ribbonPanelMergeContainer2", resourceCulture);
            }
        }
        
        public static string FormEditor_searchToolStripMenuItem {
            get {
                return ResourceManager.GetString("FormEditor_searchToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonClearTarget {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonClearTarget", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonDuplicateTarget {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonDuplicateTarget", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonInconsistencies {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonInconsistencies", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonLiveValidation {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonLiveValidation", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonMissingNumbers {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonMissingNumbers", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonReport {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonReport", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonState {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonState", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripButtonWordCount {
            get {
                return ResourceManager.GetString("FormEditor_toolStripButtonWordCount", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxDuplicates {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxDuplicates", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxExactMatches {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxExactMatches", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxFuzzyMatches {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxFuzzyMatches", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxMachineTranslation {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxMachineTranslation", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxMissingParentheses {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxMissingParentheses", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxMissingTags {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxMissingTags", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxMissingTerminology {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxMissingTerminology", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxNotes {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxNotes", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxPlaceables {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxPlaceables", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxSpellingMistakes {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxSpellingMistakes", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripCheckBoxUntranslated {
            get {
                return ResourceManager.GetString("FormEditor_toolStripCheckBoxUntranslated", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripDisableTrackChangesMenuItem {
            get {
                return ResourceManager.GetString("FormEditor_toolStripDisableTrackChangesMenuItem", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripExFilters {
            get {
                return ResourceManager.GetString("FormEditor_toolStripExFilters", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripExFind {
            get {
                return ResourceManager.GetString("FormEditor_toolStripExFind", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripExGoTo {
            get {
                return ResourceManager.GetString("FormEditor_toolStripExGoTo", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripExReplace {
            get {
                return ResourceManager.GetString("FormEditor_toolStripExReplace", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripFont {
            get {
                return ResourceManager.GetString("FormEditor_toolStripFont", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripLabelFindWhat {
            get {
                return ResourceManager.GetString("FormEditor_toolStripLabelFindWhat", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripLabelReplace {
            get {
                return ResourceManager.GetString("FormEditor_toolStripLabelReplace", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripLabelSegment {
            get {
                return ResourceManager.GetString("FormEditor_toolStripLabelSegment", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripMenuItemSpellDisabled {
            get {
                return ResourceManager.GetString("FormEditor_toolStripMenuItemSpellDisabled", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripSplitButtonSpellCheck {
            get {
                return ResourceManager.GetString("FormEditor_toolStripSplitButtonSpellCheck", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripSplitFilterButton {
            get {
                return ResourceManager.GetString("FormEditor_toolStripSplitFilterButton", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripSplitTrackChangeButton {
            get {
                return ResourceManager.GetString("FormEditor_toolStripSplitTrackChangeButton", resourceCulture);
            }
        }
        
        public static string FormEditor_toolStripVersionsMenuItem {
            get {
                return ResourceManager.GetString("FormEditor_toolStripVersionsMenuItem", resourceCulture);
            }
        }
        
        public static string FormEditorOptions___this {
            get {
                return ResourceManager.GetString("FormEditorOptions___this", resourceCulture);
            }
        }
    }
}
