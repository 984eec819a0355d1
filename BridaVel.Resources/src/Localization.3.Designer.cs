namespace BridaVel.Resources {
    public partial class Localization {
        
        public static string FormEditorOptions_buttonCancel {
            get {
                return ResourceManager.GetString("FormEditorOptions_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_buttonOK {
            get {
                return ResourceManager.GetString("FormEditorOptions_buttonOK", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_cbAskUserReplacingIdenticalSegments {
            get {
                return ResourceManager.GetString("FormEditorOptions_cbAskUserReplacingIdenticalSegments", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_cbMissingTag {
            get {
                return ResourceManager.GetString("FormEditorOptions_cbMissingTag", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_cbReplaceIdenticalSegments {
            get {
                return ResourceManager.GetString("FormEditorOptions_cbReplaceIdenticalSegments", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_checkBoxValidateExport {
            get {
                return ResourceManager.GetString("FormEditorOptions_checkBoxValidateExport", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_groupBox1 {
            get {
                return ResourceManager.GetString("FormEditorOptions_groupBox1", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_groupBox2 {
            get {
                return ResourceManager.GetString("FormEditorOptions_groupBox2", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_groupBox3 {
            get {
                return ResourceManager.GetString("FormEditorOptions_groupBox3", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_label1 {
            get {
                return ResourceManager.GetString("FormEditorOptions_label1", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_label2 {
            get {
                return ResourceManager.GetString("FormEditorOptions_label2", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_label3 {
            get {
                return ResourceManager.GetString("FormEditorOptions_label3", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_label4 {
            get {
                return ResourceManager.GetString("FormEditorOptions_label4", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblSourceFont {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblSourceFont", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblSourceFontFamily {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblSourceFontFamily", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblSourceFontSize {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblSourceFontSize", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblTargetFont {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblTargetFont", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblTargetFontFamily {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblTargetFontFamily", resourceCulture);
            }
        }
        
        public static string FormEditorOptions_lblTargetFontSize {
            get {
                return ResourceManager.GetString("FormEditorOptions_lblTargetFontSize", resourceCulture);
            }
        }
        
        public static string FormError___this {
            get {
                return ResourceManager.GetString("FormError___this", resourceCulture);
            }
        }
        
        public static string FormError_buttonOK {
            get {
                return ResourceManager.GetString("FormError_buttonOK", resourceCulture);
            }
        }
        
        public static string FormError_label {
            get {
                return ResourceManager.GetString("FormError_label", resourceCulture);
            }
        }
        
        public static string FormError_linkLabel {
            get {
                return ResourceManager.GetString("FormError_linkLabel", resourceCulture);
            }
        }
        
        public static string FormExportSelector___this {
            get {
                return ResourceManager.GetString("FormExportSelector___this", resourceCulture);
            }
        }
        
        public static string FormExportSelector_btnCancel {
            get {
                return ResourceManager.GetString("FormExportSelector_btnCancel", resourceCulture);
            }
        }
        
        public static string FormExportSelector_btnNext {
            get {
                return ResourceManager.GetString("FormExportSelector_btnNext", resourceCulture);
            }
        }
        
        public static string FormExportSelector_btnOK {
            get {
                return ResourceManager.GetString("FormExportSelector_btnOK", resourceCulture);
            }
        }
        
        public static string FormExportSelector_btnOverwriteAll {
            get {
                return ResourceManager.GetString("FormExportSelector_btnOverwriteAll", resourceCulture);
            }
        }
        
        public static string FormExportSelector_CanNotFindOriginalFile {
            get {
                return ResourceManager.GetString("FormExportSelector_CanNotFindOriginalFile", resourceCulture);
            }
        }
        
        public static string FormExportSelector_clmnDoExport {
            get {
                return ResourceManager.GetString("FormExportSelector_clmnDoExport", resourceCulture);
            }
        }
        
        public static string FormExportSelector_clmnExportFileName {
            get {
                return ResourceManager.GetString("FormExportSelector_clmnExportFileName", resourceCulture);
            }
        }
        
        public static string FormExportSelector_clmnFile {
            get {
                return ResourceManager.GetString("FormExportSelector_clmnFile", resourceCulture);
            }
        }
        
        public static string FormExportSelector_clmnOriginalDocument {
            get {
                return ResourceManager.GetString("FormExportSelector_clmnOriginalDocument", resourceCulture);
            }
        }
        
        public static string FormExportSelector_clmnType {
            get {
                return ResourceManager.GetString("FormExportSelector_clmnType", resourceCulture);
            }
        }
        
        public static string FormExportSelector_ExportFileNameCanNotBeEmpty {
            get {
                return ResourceManager.GetString("FormExportSelector_ExportFileNameCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string FormExportSelector_label1 {
            get {
                return ResourceManager.GetString("FormExportSelector_label1", resourceCulture);
            }
        }
        
        public static string FormExportSelector_lblExportEncodings {
            get {
                return ResourceManager.GetString("FormExportSelector_lblExportEncodings", resourceCulture);
            }
        }
        
        public static string FormExportSelector_lblOverwriteAll {
            get {
                return ResourceManager.GetString("FormExportSelector_lblOverwriteAll", resourceCulture);
            }
        }
        
        public static string FormExportSelector_OriginalFileNameCanNotBeEmpty {
            get {
                return ResourceManager.GetString("FormExportSelector_OriginalFileNameCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string FormExportSelector_ValidationError {
            get {
                return ResourceManager.GetString("FormExportSelector_ValidationError", resourceCulture);
            }
        }
        
        public static string FormFilters___this {
            get {
                return ResourceManager.GetString("FormFilters___this", resourceCulture);
            }
        }
        
        public static string FormFindReplace___this {
            get {
                return ResourceManager.GetString("FormFindReplace___this", resourceCulture);
            }
        }
        
        public static string FormFindReplace_buttonCancel {
            get {
                return ResourceManager.GetString("FormFindReplace_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormFindReplace_buttonExpand {
            get {
                return ResourceManager.GetString("FormFindReplace_buttonExpand", resourceCulture);
            }
        }
        
        public static string FormFindReplace_buttonFindNext {
            get {
                return ResourceManager.GetString("FormFindReplace_buttonFindNext", resourceCulture);
            }
        }
        
        public static string FormFindReplace_buttonReplace {
            get {
                return ResourceManager.GetString("FormFindReplace_buttonReplace", resourceCulture);
            }
        }
        
        public static string FormFindReplace_buttonReplaceAll {
            get {
                return ResourceManager.GetString("FormFindReplace_buttonReplaceAll", resourceCulture);
            }
        }
        
        public static string FormFindReplace_cbMatchCase {
            get {
                return ResourceManager.GetString("FormFindReplace_cbMatchCase", resourceCulture);
            }
        }
        
        public static string FormFindReplace_cbWholeWords {
            get {
                return ResourceManager.GetString("FormFindReplace_cbWholeWords", resourceCulture);
            }
        }
        
        public static string FormFindReplace_findAsFilter {
            get {
                return ResourceManager.GetString("FormFindReplace_findAsFilter", resourceCulture);
            }
        }
        
        public static string FormFindReplace_groupBoxSearchOptions {
            get {
                return ResourceManager.GetString("FormFindReplace_groupBoxSearchOptions", resourceCulture);
            }
        }
        
        public static string FormFindReplace_labelDirection {
            get {
                return ResourceManager.GetString("FormFindReplace_labelDirection", resourceCulture);
            }
        }
        
        public static string FormFindReplace_labelFind {
            get {
                return ResourceManager.GetString("FormFindReplace_labelFind", resourceCulture);
            }
        }
        
        public static string FormFindReplace_labelReplace {
            get {
                return ResourceManager.GetString("FormFindReplace_labelReplace", resourceCulture);
            }
        }
        
        public static string FormFindReplace_rbDown {
            get {
                return ResourceManager.GetString("FormFindReplace_rbDown", resourceCulture);
            }
        }
        
        public static string FormFindReplace_rbFindInBoth {
            get {
                return ResourceManager.GetString("FormFindReplace_rbFindInBoth", resourceCulture);
            }
        }
        
        public static string FormFindReplace_rbFindInSource {
            get {
                return ResourceManager.GetString("FormFindReplace_rbFindInSource", resourceCulture);
            }
        }
        
        public static string FormFindReplace_rbFindInTarget {
            get {
                return ResourceManager.GetString("FormFindReplace_rbFindInTarget", resourceCulture);
            }
        }
        
        public static string FormFindReplace_rbUp {
            get {
                return ResourceManager.GetString("FormFindReplace_rbUp", resourceCulture);
            }
        }
        
        public static string FormImport___this {
            get {
                return ResourceManager.GetString("FormImport___this", resourceCulture);
            }
        }
        
        public static string FormImport_bCancel {
            get {
                return ResourceManager.GetString("FormImport_bCancel", resourceCulture);
            }
        }
        
        public static string FormImport_bImport {
            get {
                return ResourceManager.GetString("FormImport_bImport", resourceCulture);
            }
        }
        
        public static string FormImport_buttonImportFile {
            get {
                return ResourceManager.GetString("FormImport_buttonImportFile", resourceCulture);
            }
        }
        
        public static string FormImport_cbNotSegment {
            get {
                return ResourceManager.GetString("FormImport_cbNotSegment", resourceCulture);
            }
        }
        
        public static string FormImport_cbSkipNASegments {
            get {
                return ResourceManager.GetString("FormImport_cbSkipNASegments", resourceCulture);
            }
        }
        
        public static string FormImport_cbValidate {
            get {
                return ResourceManager.GetString("FormImport_cbValidate", resourceCulture);
            }
        }
        
        public static string FormImport_gbFormatSpecificOptions {
            get {
                return ResourceManager.GetString("FormImport_gbFormatSpecificOptions", resourceCulture);
            }
        }
        
        public static string FormImport_gbGeneralOptions {
            get {
                return ResourceManager.GetString("FormImport_gbGeneralOptions", resourceCulture);
            }
        }
        
        public static string FormImport_groupBox1 {
            get {
                return ResourceManager.GetString("FormImport_groupBox1", resourceCulture);
            }
        }
        
        public static string FormImport_groupBox2 {
            get {
                return ResourceManager.GetString("FormImport_groupBox2", resourceCulture);
            }
        }
        
        public static string FormImport_groupBox3 {
            get {
                return ResourceManager.GetString("FormImport_groupBox3", resourceCulture);
            }
        }
        
        public static string FormImport_groupBox4 {
            get {
                return ResourceManager.GetString("FormImport_groupBox4", resourceCulture);
            }
        }
        
        public static string FormImport_groupBox5 {
            get {
                return ResourceManager.GetString("FormImport_groupBox5", resourceCulture);
            }
        }
        
        public static string FormLangManager___this {
            get {
                return ResourceManager.GetString("FormLangManager___this", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonAllLang {
            get {
                return ResourceManager.GetString("FormLangManager_buttonAllLang", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonCancel {
            get {
                return ResourceManager.GetString("FormLangManager_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonChangeCulture {
            get {
                return ResourceManager.GetString("FormLangManager_buttonChangeCulture", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonChangeDirection {
            get {
                return ResourceManager.GetString("FormLangManager_buttonChangeDirection", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonChangeFont {
            get {
                return ResourceManager.GetString("FormLangManager_buttonChangeFont", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonCustomLang {
            get {
                return ResourceManager.GetString("FormLangManager_buttonCustomLang", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonDeleteCustom {
            get {
                return ResourceManager.GetString("FormLangManager_buttonDeleteCustom", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonEditCustom {
            get {
                return ResourceManager.GetString("FormLangManager_buttonEditCustom", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonMoveDown {
            get {
                return ResourceManager.GetString("FormLangManager_buttonMoveDown", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonMoveUp {
            get {
                return ResourceManager.GetString("FormLangManager_buttonMoveUp", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonNewCustom {
            get {
                return ResourceManager.GetString("FormLangManager_buttonNewCustom", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonOK {
            get {
                return ResourceManager.GetString("FormLangManager_buttonOK", resourceCulture);
            }
        }
        
        public static string FormLangManager_buttonRemove {
            get {
                return ResourceManager.GetString("FormLangManager_buttonRemove", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnCulture {
            get {
                return ResourceManager.GetString("FormLangManager_columnCulture", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnDirection {
            get {
                return ResourceManager.GetString("FormLangManager_columnDirection", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnFont {
            get {
                return ResourceManager.GetString("FormLangManager_columnFont", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnFontSize {
            get {
                return ResourceManager.GetString("FormLangManager_columnFontSize", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnHeader1 {
            get {
                return ResourceManager.GetString("FormLangManager_columnHeader1", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnHeader2 {
            get {
                return ResourceManager.GetString("FormLangManager_columnHeader2", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnISO {
            get {
                return ResourceManager.GetString("FormLangManager_columnISO", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnISOCode {
            get {
                return ResourceManager.GetString("FormLangManager_columnISOCode", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnLang {
            get {
                return ResourceManager.GetString("FormLangManager_columnLang", resourceCulture);
            }
        }
        
        public static string FormLangManager_columnName {
            get {
                return ResourceManager.GetString("FormLangManager_columnName", resourceCulture);
            }
        }
        
        public static string FormLangManager_groupBox1 {
            get {
                return ResourceManager.GetString("FormLangManager_groupBox1", resourceCulture);
            }
        }
        
        public static string FormLangManager_groupBox2 {
            get {
                return ResourceManager.GetString("FormLangManager_groupBox2", resourceCulture);
            }
        }
        
        public static string FormLangManager_groupBox3 {
            get {
                return ResourceManager.GetString("FormLangManager_groupBox3", resourceCulture);
            }
        }
        
        public static string FormLangManager_LeftToRight {
            get {
                return ResourceManager.GetString("FormLangManager_LeftToRight", resourceCulture);
            }
        }
        
        public static string FormLangManager_msgAtLeast2LangsShouldBeInTheList {
            get {
                return ResourceManager.GetString("FormLangManager_msgAtLeast2LangsShouldBeInTheList", resourceCulture);
            }
        }
        
        public static string FormLangManager_RightToLeft {
            get {
                return ResourceManager.GetString("FormLangManager_RightToLeft", resourceCulture);
            }
        }
        
        public static string FormLangMapping___this {
            get {
                return ResourceManager.GetString("FormLangMapping___this", resourceCulture);
            }
        }
        
        public static string FormLangMapping_bDone {
            get {
                return ResourceManager.GetString("FormLangMapping_bDone", resourceCulture);
            }
        }
        
        public static string FormLangMapping_bLangManager {
            get {
                return ResourceManager.GetString("FormLangMapping_bLangManager", resourceCulture);
            }
        }
        
        public static string FormLangMapping_cbSaveCodes {
            get {
                return ResourceManager.GetString("FormLangMapping_cbSaveCodes", resourceCulture);
            }
        }
        
        public static string FormLangMapping_label3 {
            get {
                return ResourceManager.GetString("FormLangMapping_label3", resourceCulture);
            }
        }
        
        public static string FormLangMapping_label4 {
            get {
                return ResourceManager.GetString("FormLangMapping_label4", resourceCulture);
            }
        }
        
        public static string FormLangMapping_lbSource {
            get {
                return ResourceManager.GetString("FormLangMapping_lbSource", resourceCulture);
            }
        }
        
        public static string FormLangMapping_lbTarget {
            get {
                return ResourceManager.GetString("FormLangMapping_lbTarget", resourceCulture);
            }
        }
        
        public static string FormLangMapping_tbSourceCode {
            get {
                return ResourceManager.GetString("FormLangMapping_tbSourceCode", resourceCulture);
            }
        }
        
        public static string FormLangMapping_tbTargetCode {
            get {
                return ResourceManager.GetString("FormLangMapping_tbTargetCode", resourceCulture);
            }
        }
        
        public static string FormLanguageChange___this {
            get {
                return ResourceManager.GetString("FormLanguageChange___this", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_btnCancel {
            get {
                return ResourceManager.GetString("FormLanguageChange_btnCancel", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_btnOK {
            get {
                return ResourceManager.GetString("FormLanguageChange_btnOK", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_label1 {
            get {
                return ResourceManager.GetString("FormLanguageChange_label1", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_label3 {
            get {
                return ResourceManager.GetString("FormLanguageChange_label3", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_label4 {
            get {
                return ResourceManager.GetString("FormLanguageChange_label4", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_lbSource {
            get {
                return ResourceManager.GetString("FormLanguageChange_lbSource", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_lbTarget {
            get {
                return ResourceManager.GetString("FormLanguageChange_lbTarget", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbMultitranseTargetIso {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbMultitranseTargetIso", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbMultitransSourceIso {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbMultitransSourceIso", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbNewSourceLangCode {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbNewSourceLangCode", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbNewTargetLangCode {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbNewTargetLangCode", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbSourceCode {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbSourceCode", resourceCulture);
            }
        }
        
        public static string FormLanguageChange_tbTargetCode {
            get {
                return ResourceManager.GetString("FormLanguageChange_tbTargetCode", resourceCulture);
            }
        }
        
        public static string FormMain___this {
            get {
                return ResourceManager.GetString("FormMain___this", resourceCulture);
            }
        }
        
        public static string FormMain_ribbonControl_OfficeMenu {
            get {
                return ResourceManager.GetString("FormMain_ribbonControl.OfficeMenu", resourceCulture);
            }
        }
        
        public static string FormMain_ribbonControl_ribbonPanel1 {
            get {
                return ResourceManager.GetString("FormMain_ribbonControl.ribbonPanel1", resourceCulture);
            }
        }
        
        public static string FormMain_ribbonControl_ribbonPanel2 {
            get {
                return ResourceManager.GetString("FormMain_ribbonControl.ribbonPanel2", resourceCulture);
            }
        }
        
        public static string FormMain_statusStripLabelConnection {
            get {
                return ResourceManager.GetString("FormMain_statusStripLabelConnection", resourceCulture);
            }
        }
        
        public static string FormMain_statusStripLabelSpelling {
            get {
                return ResourceManager.GetString("FormMain_statusStripLabelSpelling", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButton4 {
            get {
                return ResourceManager.GetString("FormMain_toolStripButton4", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButton5 {
            get {
                return ResourceManager.GetString("FormMain_toolStripButton5", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButton6 {
            get {
                return ResourceManager.GetString("FormMain_toolStripButton6", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButton7 {
            get {
                return ResourceManager.GetString("FormMain_toolStripButton7", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButton8 {
            get {
                return ResourceManager.GetString("FormMain_toolStripButton8", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonAbout {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonAbout", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonChangeLanguage {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonChangeLanguage", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonConnect {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonConnect", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonDiconnect {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonDiconnect", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonEditorOptions {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonEditorOptions", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonExit {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonExit", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonExportSource {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonExportSource", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonExportTarget {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonExportTarget", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonExportTargetWithEmptySegments {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonExportTargetWithEmptySegments", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonExportTargetWithoutEmptySegments {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonExportTargetWithoutEmptySegments", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonHelp {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonHelp", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonImport {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonImport", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonImportReviewedInWord {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonImportReviewedInWord", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonLanguageManager {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonLanguageManager", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonMappingEditor {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonMappingEditor", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonMTOptions {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonMTOptions", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonOpenXliff {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonOpenXliff", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonPrint {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonPrint", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonPrintPreview {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonPrintPreview", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonReviewInWord {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonReviewInWord", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonSaveXliff {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonSaveXliff", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonSaveXliffAs {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonSaveXliffAs", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripButtonTA {
            get {
                return ResourceManager.GetString("FormMain_toolStripButtonTA", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripLabel1 {
            get {
                return ResourceManager.GetString("FormMain_toolStripLabel1", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemDutch {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemDutch", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemEnglish {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemEnglish", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemFrench {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemFrench", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemGerman {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemGerman", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemPortuegues {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemPortuegues", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripMenuItemSpanish {
            get {
                return ResourceManager.GetString("FormMain_toolStripMenuItemSpanish", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripShortCutKeys {
            get {
                return ResourceManager.GetString("FormMain_toolStripShortCutKeys", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripSplitButtonEx1 {
            get {
                return ResourceManager.GetString("FormMain_toolStripSplitButtonEx1", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripSplitButtonEx2 {
            get {
                return ResourceManager.GetString("FormMain_toolStripSplitButtonEx2", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripSplitButtonUILanguage {
            get {
                return ResourceManager.GetString("FormMain_toolStripSplitButtonUILanguage", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripTabItemMultiTrans {
            get {
                return ResourceManager.GetString("FormMain_toolStripTabItemMultiTrans", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripTabItemTools {
            get {
                return ResourceManager.GetString("FormMain_toolStripTabItemTools", resourceCulture);
            }
        }
        
        public static string FormMain_toolStripXmlPreviewXsl {
            get {
                return ResourceManager.GetString("FormMain_toolStripXmlPreviewXsl", resourceCulture);
            }
        }
        
        public static string FormMain_tspiLength {
            get {
                return ResourceManager.GetString("FormMain_tspiLength", resourceCulture);
            }
        }
        
        public static string FormMain_tspiNumberChars {
            get {
                return ResourceManager.GetString("FormMain_tspiNumberChars", resourceCulture);
            }
        }
        
        public static string FormMain_tsslLength {
            get {
                return ResourceManager.GetString("FormMain_tsslLength", resourceCulture);
            }
        }
        
        public static string FormMain_tsslNumberChars {
            get {
                return ResourceManager.GetString("FormMain_tsslNumberChars", resourceCulture);
            }
        }
        
        public static string FormMain_WebOptionsButton {
            get {
                return ResourceManager.GetString("FormMain_WebOptionsButton", resourceCulture);
            }
        }
        
        public static string FormReport___this {
            get {
                return ResourceManager.GetString("FormReport___this", resourceCulture);
            }
        }
        
        public static string FormReport_bnClose {
            get {
                return ResourceManager.GetString("FormReport_bnClose", resourceCulture);
            }
        }
        
        public static string FormReport_btnExport {
            get {
                return ResourceManager.GetString("FormReport_btnExport", resourceCulture);
            }
        }
        
        public static string FormReport_btnPrint {
            get {
                return ResourceManager.GetString("FormReport_btnPrint", resourceCulture);
            }
        }
        
        public static string FormReport_columnNumber {
            get {
                return ResourceManager.GetString("FormReport_columnNumber", resourceCulture);
            }
        }
        
        public static string FormReport_columnSource {
            get {
                return ResourceManager.GetString("FormReport_columnSource", resourceCulture);
            }
        }
        
        public static string FormReport_columnTarget {
            get {
                return ResourceManager.GetString("FormReport_columnTarget", resourceCulture);
            }
        }
        
        public static string FormReport_groupedByLabel {
            get {
                return ResourceManager.GetString("FormReport_groupedByLabel", resourceCulture);
            }
        }
        
        public static string FormSelectLanguages___this {
            get {
                return ResourceManager.GetString("FormSelectLanguages___this", resourceCulture);
            }
        }
        
        public static string FormSelectLanguages_cancelButton {
            get {
                return ResourceManager.GetString("FormSelectLanguages_cancelButton", resourceCulture);
            }
        }
        
        public static string FormSelectLanguages_okButton {
            get {
                return ResourceManager.GetString("FormSelectLanguages_okButton", resourceCulture);
            }
        }
        
        public static string FormSelectLanguages_sourceLanguageGroupBox {
            get {
                return ResourceManager.GetString("FormSelectLanguages_sourceLanguageGroupBox", resourceCulture);
            }
        }
        
        public static string FormSelectLanguages_targetLanguageGroupBox {
            get {
                return ResourceManager.GetString("FormSelectLanguages_targetLanguageGroupBox", resourceCulture);
            }
        }
        
        public static string FormShortCutKeyModifiers___this {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers___this", resourceCulture);
            }
        }
        
        public static string FormShortCutKeyModifiers_AltCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_AltCheckBox", resourceCulture);
            }
        }
        
        public static string FormShortCutKeyModifiers_bnCancelButton {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_bnCancelButton", resourceCulture);
            }
        }
    }
}
