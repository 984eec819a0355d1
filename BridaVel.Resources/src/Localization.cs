/*
 * Exposes each localized string as a read-only static property whose getter calls
 * ResourceManager.GetString with a key equal to the property's own name, passing resourceCulture
 * as the culture. No property stores a value, so every read repeats the lookup and follows
 * whatever culture and resource set apply at that moment. With the standard resource manager, a
 * culture such as fr-CA is tried first, then fr, then the neutral resources, and a key missing
 * from all of them yields null. The property name and the key literal must stay identical, because
 * changing one without the other makes the lookup miss.
 */
namespace BridaVel.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Localization {
        
        /// <summary>
        /// Reads the entry keyed FormShortCutKeyModifiers_CancelButton;
        /// FormShortCutKeys_CancelButton and General_Cancel further down query different keys, so
        /// each can carry its own translation and editing one entry never changes the others.
        /// </summary>
        public static string FormShortCutKeyModifiers_CancelButton {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like each getter here, this one keeps no backing field: a second read makes a second
        /// GetString call, so if resourceCulture is reassigned between reads the two results can
        /// differ in language.
        /// </summary>
        public static string FormShortCutKeyModifiers_CloseButton {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_CloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal repeats the property name exactly, including case; with the manager's
        /// default IgnoreCase of false, an entry stored under a differently cased name would not be
        /// found and the property would return null.
        /// </summary>
        public static string FormShortCutKeyModifiers_CtrlCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_CtrlCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, GetString uses the current thread's UI culture, so the
        /// text returned here then depends on which thread reads the property.
        /// </summary>
        public static string FormShortCutKeyModifiers_KeyLabel {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_KeyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback example: with resourceCulture set to de-AT, the lookup tries a de-AT resource
        /// set, then de, then the neutral set, and returns the first
        /// FormShortCutKeyModifiers_ModifiersLabel value it finds along that chain.
        /// </summary>
        public static string FormShortCutKeyModifiers_ModifiersLabel {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_ModifiersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns null rather than throwing when no resource set in the fallback chain defines
        /// this key, so callers that concatenate or format the result must tolerate a null string.
        /// </summary>
        public static string FormShortCutKeyModifiers_ResetButton {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_ResetButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the entry stored under this key is not a string, GetString throws
        /// InvalidOperationException instead of converting the value.
        /// </summary>
        public static string FormShortCutKeyModifiers_SaveButton {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_SaveButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the ShiftCheckBox ending with FormShortCutKeys_ShiftCheckBox but queries a
        /// distinct key; each needs an entry in the neutral resources for a fallback value to exist
        /// when a culture lacks it.
        /// </summary>
        public static string FormShortCutKeyModifiers_ShiftCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeyModifiers_ShiftCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three underscores before this are part of the key; the literal must keep exactly
        /// that spelling, because the lookup matches the whole name and a variant with fewer
        /// underscores is a different key.
        /// </summary>
        public static string FormShortCutKeys___this {
            get {
                return ResourceManager.GetString("FormShortCutKeys___this", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FormShortCutKeyModifiers_ keys above have Ctrl and Shift checkbox entries but no Alt
        /// one; adding a string to that group means adding both a resource entry and a property
        /// whose literal repeats its key.
        /// </summary>
        public static string FormShortCutKeys_AltCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeys_AltCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolves through ResourceManager with resourceCulture, as every other property does, so
        /// switching that culture relocalizes all of these strings together on their next read.
        /// </summary>
        public static string FormShortCutKeys_CancelButton {
            get {
                return ResourceManager.GetString("FormShortCutKeys_CancelButton", resourceCulture);
            }
        }
        
        public static string FormShortCutKeys_CloseButton {
            get {
                return ResourceManager.GetString("FormShortCutKeys_CloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read on demand only: a value copied into a variable or a control once will not change
        /// later when the culture changes, because only a new read of the property repeats the
        /// lookup.
        /// </summary>
        public static string FormShortCutKeys_ColumnAction {
            get {
                return ResourceManager.GetString("FormShortCutKeys_ColumnAction", resourceCulture);
            }
        }
        
        public static string FormShortCutKeys_CtrlCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeys_CtrlCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value comes from the first resource set in the culture chain that defines this key,
        /// so a partly translated culture can mix languages: a missing fr entry here yields the
        /// neutral text while neighbouring keys return French.
        /// </summary>
        public static string FormShortCutKeys_KeyLabel {
            get {
                return ResourceManager.GetString("FormShortCutKeys_KeyLabel", resourceCulture);
            }
        }
        
        public static string FormShortCutKeys_ModifiersLabel {
            get {
                return ResourceManager.GetString("FormShortCutKeys_ModifiersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reset, Save, Cancel and Close in this group are four separate keys; no property derives
        /// one string from another, so each has to be translated on its own.
        /// </summary>
        public static string FormShortCutKeys_ResetButton {
            get {
                return ResourceManager.GetString("FormShortCutKeys_ResetButton", resourceCulture);
            }
        }
        
        public static string FormShortCutKeys_SaveButton {
            get {
                return ResourceManager.GetString("FormShortCutKeys_SaveButton", resourceCulture);
            }
        }
        
        public static string FormShortCutKeys_ShiftCheckBox {
            get {
                return ResourceManager.GetString("FormShortCutKeys_ShiftCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// FormShortCutKeys_ShortCutKeys repeats the group word inside the key; the full text,
        /// prefix included, is what the lookup matches.
        /// </summary>
        public static string FormShortCutKeys_ShortCutKeys {
            get {
                return ResourceManager.GetString("FormShortCutKeys_ShortCutKeys", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the FormValidationCriterias_ keys, whose lower-case suffixes such as bnCancel and
        /// columnSource must match the stored entries in case as well as spelling.
        /// </summary>
        public static string FormValidationCriterias___this {
            get {
                return ResourceManager.GetString("FormValidationCriterias___this", resourceCulture);
            }
        }
        
        /// <summary>
        /// FormValidationCriterias_bnCancel is independent of General_Cancel; editing the General_
        /// entry has no effect on what this property returns.
        /// </summary>
        public static string FormValidationCriterias_bnCancel {
            get {
                return ResourceManager.GetString("FormValidationCriterias_bnCancel", resourceCulture);
            }
        }
        
        public static string FormValidationCriterias_bnClose {
            get {
                return ResourceManager.GetString("FormValidationCriterias_bnClose", resourceCulture);
            }
        }
        
        public static string FormValidationCriterias_bnOk {
            get {
                return ResourceManager.GetString("FormValidationCriterias_bnOk", resourceCulture);
            }
        }
        
        /// <summary>
        /// columnSource and columnTarget are two separate lookups, so their texts can differ in
        /// wording or length per culture without any code change.
        /// </summary>
        public static string FormValidationCriterias_columnSource {
            get {
                return ResourceManager.GetString("FormValidationCriterias_columnSource", resourceCulture);
            }
        }
        
        public static string FormValidationCriterias_columnTarget {
            get {
                return ResourceManager.GetString("FormValidationCriterias_columnTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses col where the two keys above use column; the literal must stay as written,
        /// since the key is matched as a whole string.
        /// </summary>
        public static string FormValidationCriterias_colValidationCriteria {
            get {
                return ResourceManager.GetString("FormValidationCriterias_colValidationCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the FormVersionHistory_ keys; like all properties here it has no setter, so the
        /// returned text changes only through the resource entry or the culture.
        /// </summary>
        public static string FormVersionHistory___this {
            get {
                return ResourceManager.GetString("FormVersionHistory___this", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case cancelButton here versus CancelButton in the FormShortCutKeys_ group: under
        /// case-sensitive lookup these are two different keys.
        /// </summary>
        public static string FormVersionHistory_cancelButton {
            get {
                return ResourceManager.GetString("FormVersionHistory_cancelButton", resourceCulture);
            }
        }
        
        public static string FormVersionHistory_revertButton {
            get {
                return ResourceManager.GetString("FormVersionHistory_revertButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// FormWait___this and its two siblings query the resources on each read, so code that
        /// shows the text repeatedly performs one lookup per read rather than reading a cached
        /// field in this class.
        /// </summary>
        public static string FormWait___this {
            get {
                return ResourceManager.GetString("FormWait___this", resourceCulture);
            }
        }
        
        public static string FormWait_buttonCancel {
            get {
                return ResourceManager.GetString("FormWait_buttonCancel", resourceCulture);
            }
        }
        
        public static string FormWait_label {
            get {
                return ResourceManager.GetString("FormWait_label", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the FormWordCount_ keys; each entry below follows the same single-call pattern,
        /// keyed by its own full name.
        /// </summary>
        public static string FormWordCount___this {
            get {
                return ResourceManager.GetString("FormWordCount___this", resourceCulture);
            }
        }
        
        public static string FormWordCount_buttonClose {
            get {
                return ResourceManager.GetString("FormWordCount_buttonClose", resourceCulture);
            }
        }
        
        /// <summary>
        /// groupBoxNontranslated and groupBoxTotal are distinct entries; nothing here builds one
        /// text from the other.
        /// </summary>
        public static string FormWordCount_groupBoxNontranslated {
            get {
                return ResourceManager.GetString("FormWordCount_groupBoxNontranslated", resourceCulture);
            }
        }
        
        public static string FormWordCount_groupBoxTotal {
            get {
                return ResourceManager.GetString("FormWordCount_groupBoxTotal", resourceCulture);
            }
        }
        
        /// <summary>
        /// labelNTChars, labelNTSegments and labelNTWords each map to their own key, so a missing
        /// entry for one returns null for that property alone while the other two still resolve.
        /// </summary>
        public static string FormWordCount_labelNTChars {
            get {
                return ResourceManager.GetString("FormWordCount_labelNTChars", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelNTSegments {
            get {
                return ResourceManager.GetString("FormWordCount_labelNTSegments", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelNTWords {
            get {
                return ResourceManager.GetString("FormWordCount_labelNTWords", resourceCulture);
            }
        }
        
        /// <summary>
        /// labelSource and labelTarget take no language argument of their own; the only culture
        /// input to the lookup is resourceCulture.
        /// </summary>
        public static string FormWordCount_labelSource {
            get {
                return ResourceManager.GetString("FormWordCount_labelSource", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelTarget {
            get {
                return ResourceManager.GetString("FormWordCount_labelTarget", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelTotalCharacters {
            get {
                return ResourceManager.GetString("FormWordCount_labelTotalCharacters", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelTotalSegments {
            get {
                return ResourceManager.GetString("FormWordCount_labelTotalSegments", resourceCulture);
            }
        }
        
        public static string FormWordCount_labelTotalWords {
            get {
                return ResourceManager.GetString("FormWordCount_labelTotalWords", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tb keys are fetched exactly like the label keys above; the class treats both kinds
        /// identically, so any difference between them lies only in the stored entries.
        /// </summary>
        public static string FormWordCount_tbNTChars {
            get {
                return ResourceManager.GetString("FormWordCount_tbNTChars", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbNTSegments {
            get {
                return ResourceManager.GetString("FormWordCount_tbNTSegments", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbNTWords {
            get {
                return ResourceManager.GetString("FormWordCount_tbNTWords", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Source and Target variants of the character totals are two keys, giving two lookups
        /// and two independent translations.
        /// </summary>
        public static string FormWordCount_tbTotalCharsSource {
            get {
                return ResourceManager.GetString("FormWordCount_tbTotalCharsSource", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbTotalCharsTarget {
            get {
                return ResourceManager.GetString("FormWordCount_tbTotalCharsTarget", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbTotalSegments {
            get {
                return ResourceManager.GetString("FormWordCount_tbTotalSegments", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbTotalWordsSource {
            get {
                return ResourceManager.GetString("FormWordCount_tbTotalWordsSource", resourceCulture);
            }
        }
        
        public static string FormWordCount_tbTotalWordsTarget {
            get {
                return ResourceManager.GetString("FormWordCount_tbTotalWordsTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the FormXmlPreviewXsl_ keys; groupBox1 further down is a key like any other and
        /// must be kept verbatim for its lookup to succeed.
        /// </summary>
        public static string FormXmlPreviewXsl___this {
            get {
                return ResourceManager.GetString("FormXmlPreviewXsl___this", resourceCulture);
            }
        }
        
        public static string FormXmlPreviewXsl_bCancel {
            get {
                return ResourceManager.GetString("FormXmlPreviewXsl_bCancel", resourceCulture);
            }
        }
        
        /// <summary>
        /// bImport and buttonImportFile are separate keys despite the shared Import wording, so
        /// renaming one entry breaks only its own property.
        /// </summary>
        public static string FormXmlPreviewXsl_bImport {
            get {
                return ResourceManager.GetString("FormXmlPreviewXsl_bImport", resourceCulture);
            }
        }
        
        public static string FormXmlPreviewXsl_buttonImportFile {
            get {
                return ResourceManager.GetString("FormXmlPreviewXsl_buttonImportFile", resourceCulture);
            }
        }
        
        public static string FormXmlPreviewXsl_groupBox1 {
            get {
                return ResourceManager.GetString("FormXmlPreviewXsl_groupBox1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The General_ keys carry no form prefix; each returns whatever its single entry holds, so
        /// code that reuses them in several places gets the same text in each.
        /// </summary>
        public static string General_Apply {
            get {
                return ResourceManager.GetString("General_Apply", resourceCulture);
            }
        }
        
        public static string General_Cancel {
            get {
                return ResourceManager.GetString("General_Cancel", resourceCulture);
            }
        }
        
        public static string General_Close {
            get {
                return ResourceManager.GetString("General_Close", resourceCulture);
            }
        }
        
        public static string General_OK {
            get {
                return ResourceManager.GetString("General_OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// headerState and helpFile begin with lower-case letters, unlike most neighbouring keys;
        /// the literal keeps that case and the case-sensitive lookup depends on it.
        /// </summary>
        public static string headerState {
            get {
                return ResourceManager.GetString("headerState", resourceCulture);
            }
        }
        
        /// <summary>
        /// helpFile is fetched as a plain string and this getter applies no parsing or checks to
        /// it; a translated resource set can supply a different value per culture, and any use of
        /// it is up to the caller.
        /// </summary>
        public static string helpFile {
            get {
                return ResourceManager.GetString("helpFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the ImportReviewedInWord_ keys; as in the form groups above, the triple underscore
        /// in ___this belongs to the key.
        /// </summary>
        public static string ImportReviewedInWord___this {
            get {
                return ResourceManager.GetString("ImportReviewedInWord___this", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWord_cancel {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_cancel", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWord_import {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_import", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal must match the stored key character for character, spelling included, or
        /// GetString finds nothing and returns null.
        /// </summary>
        public static string ImportReviewedInWord_overrightWithEmpty {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_overrightWithEmpty", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWord_questionLabel {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_questionLabel", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWord_translationStateLabel {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_translationStateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key mixes cases within one name; with default case-sensitive matching, the
        /// upper-case tail must match the resource entry exactly.
        /// </summary>
        public static string ImportReviewedInWord_XliffTargetState_UNDEFINED {
            get {
                return ResourceManager.GetString("ImportReviewedInWord_XliffTargetState_UNDEFINED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no underscore after the group word, and neither do the Confirm and Failed
        /// keys below; the literal as written is the key, so inserting an underscore would point
        /// the lookup at a different entry.
        /// </summary>
        public static string ImportReviewedInWordConfirm {
            get {
                return ResourceManager.GetString("ImportReviewedInWordConfirm", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWordConfirmCompleted {
            get {
                return ResourceManager.GetString("ImportReviewedInWordConfirmCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImportReviewedInWordConfirmFailed and the two keys that extend its name are three
        /// unrelated lookups; the getter does not combine a general message with a specific one.
        /// </summary>
        public static string ImportReviewedInWordConfirmFailed {
            get {
                return ResourceManager.GetString("ImportReviewedInWordConfirmFailed", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWordConfirmFailed_NoMatchesFound {
            get {
                return ResourceManager.GetString("ImportReviewedInWordConfirmFailed_NoMatchesFound", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWordConfirmFailed_NothingFoundToBeImported {
            get {
                return ResourceManager.GetString("ImportReviewedInWordConfirmFailed_NothingFoundToBeImported", resourceCulture);
            }
        }
        
        public static string ImportReviewedInWordFailed_DocumentId {
            get {
                return ResourceManager.GetString("ImportReviewedInWordFailed_DocumentId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four Inconsistencies_Filter_ keys each return their own entry; this class holds no
        /// logic for choosing among the Any, Source and Target texts.
        /// </summary>
        public static string Inconsistencies_Filter_Any_Text {
            get {
                return ResourceManager.GetString("Inconsistencies_Filter_Any_Text", resourceCulture);
            }
        }
        
        public static string Inconsistencies_Filter_Source_Text {
            get {
                return ResourceManager.GetString("Inconsistencies_Filter_Source_Text", resourceCulture);
            }
        }
        
        public static string Inconsistencies_Filter_Target_Text {
            get {
                return ResourceManager.GetString("Inconsistencies_Filter_Target_Text", resourceCulture);
            }
        }
        
        public static string Inconsistencies_Filter_Text {
            get {
                return ResourceManager.GetString("Inconsistencies_Filter_Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming the property without its literal leaves the lookup unchanged, while changing
        /// the literal alone makes it query a key the resources may not hold.
        /// </summary>
        public static string infoSchemaFileDontExists {
            get {
                return ResourceManager.GetString("infoSchemaFileDontExists", resourceCulture);
            }
        }
        
        /// <summary>
        /// labelLine, labelPosition, labelReason and labelValidationError are four independent
        /// entries; if one is absent in every culture, only that property returns null.
        /// </summary>
        public static string labelLine {
            get {
                return ResourceManager.GetString("labelLine", resourceCulture);
            }
        }
        
        public static string labelPosition {
            get {
                return ResourceManager.GetString("labelPosition", resourceCulture);
            }
        }
        
        public static string labelReason {
            get {
                return ResourceManager.GetString("labelReason", resourceCulture);
            }
        }
        
        public static string labelValidationError {
            get {
                return ResourceManager.GetString("labelValidationError", resourceCulture);
            }
        }
        
        public static string LanguageCodeDoesNotExist {
            get {
                return ResourceManager.GetString("LanguageCodeDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the LanguageMapping_ keys; label1 through label4 differ only by their digit, and
        /// each digit names a separate resource.
        /// </summary>
        public static string LanguageMapping_cbMappedOnly {
            get {
                return ResourceManager.GetString("LanguageMapping_cbMappedOnly", resourceCulture);
            }
        }
        
        public static string LanguageMapping_clmnAddOnLanguage {
            get {
                return ResourceManager.GetString("LanguageMapping_clmnAddOnLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The clmn keys follow the same pattern: one lookup per read, keyed by the full property
        /// name.
        /// </summary>
        public static string LanguageMapping_clmnMultitransLanguage {
            get {
                return ResourceManager.GetString("LanguageMapping_clmnMultitransLanguage", resourceCulture);
            }
        }
        
        public static string LanguageMapping_gbAddOnLanguages {
            get {
                return ResourceManager.GetString("LanguageMapping_gbAddOnLanguages", resourceCulture);
            }
        }
        
        public static string LanguageMapping_gbMappedPairs {
            get {
                return ResourceManager.GetString("LanguageMapping_gbMappedPairs", resourceCulture);
            }
        }
        
        public static string LanguageMapping_label1 {
            get {
                return ResourceManager.GetString("LanguageMapping_label1", resourceCulture);
            }
        }
        
        public static string LanguageMapping_label2 {
            get {
                return ResourceManager.GetString("LanguageMapping_label2", resourceCulture);
            }
        }
        
        public static string LanguageMapping_label3 {
            get {
                return ResourceManager.GetString("LanguageMapping_label3", resourceCulture);
            }
        }
        
        public static string LanguageMapping_label4 {
            get {
                return ResourceManager.GetString("LanguageMapping_label4", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lbl keys carry no form prefix, so, as with General_, each entry's single text
        /// applies wherever the property is read.
        /// </summary>
        public static string lblColumnName {
            get {
                return ResourceManager.GetString("lblColumnName", resourceCulture);
            }
        }
        
        public static string lblColumnValue {
            get {
                return ResourceManager.GetString("lblColumnValue", resourceCulture);
            }
        }
        
        public static string lblDocument {
            get {
                return ResourceManager.GetString("lblDocument", resourceCulture);
            }
        }
        
        public static string lblGeneral {
            get {
                return ResourceManager.GetString("lblGeneral", resourceCulture);
            }
        }
        
        public static string lblSource {
            get {
                return ResourceManager.GetString("lblSource", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblSourceDocument and lblSourceSegment extend lblSource but are separate keys; a
        /// translation for lblSource does not fill in the longer ones.
        /// </summary>
        public static string lblSourceDocument {
            get {
                return ResourceManager.GetString("lblSourceDocument", resourceCulture);
            }
        }
        
        public static string lblSourceSegment {
            get {
                return ResourceManager.GetString("lblSourceSegment", resourceCulture);
            }
        }
        
        public static string lblTarget {
            get {
                return ResourceManager.GetString("lblTarget", resourceCulture);
            }
        }
        
        public static string lblTargetDocument {
            get {
                return ResourceManager.GetString("lblTargetDocument", resourceCulture);
            }
        }
        
        public static string lblTargetSegment {
            get {
                return ResourceManager.GetString("lblTargetSegment", resourceCulture);
            }
        }
        
        public static string lblTranslationUnit {
            get {
                return ResourceManager.GetString("lblTranslationUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Limbo_Close and Limbo_Login are independent of General_Close and Login_Login; identical
        /// wording in the neutral resources does not link them, so each needs its own translated
        /// entry.
        /// </summary>
        public static string Limbo_Close {
            get {
                return ResourceManager.GetString("Limbo_Close", resourceCulture);
            }
        }
        
        public static string Limbo_Login {
            get {
                return ResourceManager.GetString("Limbo_Login", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Login_ strings resolve through the same resourceCulture as the rest of the class, so
        /// their language differs from the others only when an entry is missing in that culture and
        /// falls back.
        /// </summary>
        public static string Login_Language {
            get {
                return ResourceManager.GetString("Login_Language", resourceCulture);
            }
        }
        
        public static string Login_Login {
            get {
                return ResourceManager.GetString("Login_Login", resourceCulture);
            }
        }
        
        public static string Login_Password {
            get {
                return ResourceManager.GetString("Login_Password", resourceCulture);
            }
        }
        
        public static string Login_Title {
            get {
                return ResourceManager.GetString("Login_Title", resourceCulture);
            }
        }
        
        public static string Login_UserName {
            get {
                return ResourceManager.GetString("Login_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the raw entry; the getter fills in nothing, so any substitution into the text is
        /// the caller's job, and passing a null result to string.Format throws
        /// ArgumentNullException.
        /// </summary>
        public static string LowercasePasswordPolicyRuleSpecTemplate {
            get {
                return ResourceManager.GetString("LowercasePasswordPolicyRuleSpecTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the Metadata_ keys; And, Or, OpenBracket and CloseBracket below are each a
        /// resource entry, so even short symbols are looked up per culture rather than written into
        /// the code.
        /// </summary>
        public static string Metadata_Add {
            get {
                return ResourceManager.GetString("Metadata_Add", resourceCulture);
            }
        }
        
        public static string Metadata_And {
            get {
                return ResourceManager.GetString("Metadata_And", resourceCulture);
            }
        }
        
        public static string Metadata_Bonus {
            get {
                return ResourceManager.GetString("Metadata_Bonus", resourceCulture);
            }
        }
        
        public static string Metadata_Cancel {
            get {
                return ResourceManager.GetString("Metadata_Cancel", resourceCulture);
            }
        }
        
        public static string Metadata_CloseBracket {
            get {
                return ResourceManager.GetString("Metadata_CloseBracket", resourceCulture);
            }
        }
        
        public static string Metadata_MetadataConditions {
            get {
                return ResourceManager.GetString("Metadata_MetadataConditions", resourceCulture);
            }
        }
        
        public static string Metadata_MetadataName {
            get {
                return ResourceManager.GetString("Metadata_MetadataName", resourceCulture);
            }
        }
        
        public static string Metadata_OpenBracket {
            get {
                return ResourceManager.GetString("Metadata_OpenBracket", resourceCulture);
            }
        }
        
        public static string Metadata_Or {
            get {
                return ResourceManager.GetString("Metadata_Or", resourceCulture);
            }
        }
        
        public static string Metadata_Remove {
            get {
                return ResourceManager.GetString("Metadata_Remove", resourceCulture);
            }
        }
        
        public static string Metadata_Save {
            get {
                return ResourceManager.GetString("Metadata_Save", resourceCulture);
            }
        }
        
        public static string Metadata_Title {
            get {
                return ResourceManager.GetString("Metadata_Title", resourceCulture);
            }
        }
        
        public static string Metadata_Value {
            get {
                return ResourceManager.GetString("Metadata_Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MetadataFilter_ keys are separate from the Metadata_ ones; MetadataFilter_Value and
        /// Metadata_Value are two lookups and can hold different texts.
        /// </summary>
        public static string MetadataFilter_Field {
            get {
                return ResourceManager.GetString("MetadataFilter_Field", resourceCulture);
            }
        }
        
        public static string MetadataFilter_Operation {
            get {
                return ResourceManager.GetString("MetadataFilter_Operation", resourceCulture);
            }
        }
        
        public static string MetadataFilter_Title {
            get {
                return ResourceManager.GetString("MetadataFilter_Title", resourceCulture);
            }
        }
        
        public static string MetadataFilter_Value {
            get {
                return ResourceManager.GetString("MetadataFilter_Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// Add, Edit, Remove, Up and Down in the MetadataOptions_ group are each an independent
        /// entry; none is derived from another.
        /// </summary>
        public static string MetadataOptions_Add {
            get {
                return ResourceManager.GetString("MetadataOptions_Add", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Cancel {
            get {
                return ResourceManager.GetString("MetadataOptions_Cancel", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Down {
            get {
                return ResourceManager.GetString("MetadataOptions_Down", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Edit {
            get {
                return ResourceManager.GetString("MetadataOptions_Edit", resourceCulture);
            }
        }
        
        public static string MetadataOptions_MetadataLabel {
            get {
                return ResourceManager.GetString("MetadataOptions_MetadataLabel", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Remove {
            get {
                return ResourceManager.GetString("MetadataOptions_Remove", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Save {
            get {
                return ResourceManager.GetString("MetadataOptions_Save", resourceCulture);
            }
        }
        
        /// <summary>
        /// MetadataOptions_Title, Metadata_Title, MetadataFilter_Title and Login_Title are four
        /// distinct keys; sharing the Title ending links nothing.
        /// </summary>
        public static string MetadataOptions_Title {
            get {
                return ResourceManager.GetString("MetadataOptions_Title", resourceCulture);
            }
        }
        
        public static string MetadataOptions_Up {
            get {
                return ResourceManager.GetString("MetadataOptions_Up", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the msg keys, which have no underscore after the prefix; as elsewhere, the exact
        /// literal is the key.
        /// </summary>
        public static string msgAbout {
            get {
                return ResourceManager.GetString("msgAbout", resourceCulture);
            }
        }
        
        public static string msgAdditionaNumberFormat {
            get {
                return ResourceManager.GetString("msgAdditionaNumberFormat", resourceCulture);
            }
        }
        
        public static string msgAddToDictionary {
            get {
                return ResourceManager.GetString("msgAddToDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgAllFiles and msgAllSupportedFiles return their entries unchanged; this class joins no
        /// strings together, so combining them is left to callers.
        /// </summary>
        public static string msgAllFiles {
            get {
                return ResourceManager.GetString("msgAllFiles", resourceCulture);
            }
        }
        
        public static string msgAllSupportedFiles {
            get {
                return ResourceManager.GetString("msgAllSupportedFiles", resourceCulture);
            }
        }
        
        public static string msgAnyTranslationState {
            get {
                return ResourceManager.GetString("msgAnyTranslationState", resourceCulture);
            }
        }
        
        public static string msgAskUserAboutReplacingIdenticalSegments {
            get {
                return ResourceManager.GetString("msgAskUserAboutReplacingIdenticalSegments", resourceCulture);
            }
        }
        
        public static string msgAttributeAlreadyExists {
            get {
                return ResourceManager.GetString("msgAttributeAlreadyExists", resourceCulture);
            }
        }
        
        public static string msgAttributeNameIsEmpty {
            get {
                return ResourceManager.GetString("msgAttributeNameIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgCannotConnectToMT is fetched on its own; the other msg keys mentioning MT are
        /// separate lookups and none depends on another.
        /// </summary>
        public static string msgCannotConnectToMT {
            get {
                return ResourceManager.GetString("msgCannotConnectToMT", resourceCulture);
            }
        }
        
        public static string msgCannotDeleteConfig {
            get {
                return ResourceManager.GetString("msgCannotDeleteConfig", resourceCulture);
            }
        }
        
        public static string msgCannotFindConfig {
            get {
                return ResourceManager.GetString("msgCannotFindConfig", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgCannotSaveFile and msgCannotSaveXLIFFFile are separate entries; the getter does not
        /// choose between them by file type.
        /// </summary>
        public static string msgCannotSaveFile {
            get {
                return ResourceManager.GetString("msgCannotSaveFile", resourceCulture);
            }
        }
        
        public static string msgCannotSaveXLIFFFile {
            get {
                return ResourceManager.GetString("msgCannotSaveXLIFFFile", resourceCulture);
            }
        }
        
        public static string msgChars {
            get {
                return ResourceManager.GetString("msgChars", resourceCulture);
            }
        }
        
        public static string msgClearTerms {
            get {
                return ResourceManager.GetString("msgClearTerms", resourceCulture);
            }
        }
        
        public static string msgCodeAlreadyExists {
            get {
                return ResourceManager.GetString("msgCodeAlreadyExists", resourceCulture);
            }
        }
        
        public static string msgConfigCodeIsEmpty {
            get {
                return ResourceManager.GetString("msgConfigCodeIsEmpty", resourceCulture);
            }
        }
        
        public static string msgConfirmation {
            get {
                return ResourceManager.GetString("msgConfirmation", resourceCulture);
            }
        }
        
        public static string msgConnected {
            get {
                return ResourceManager.GetString("msgConnected", resourceCulture);
            }
        }
        
        public static string msgConnectionCancelled {
            get {
                return ResourceManager.GetString("msgConnectionCancelled", resourceCulture);
            }
        }
        
        public static string msgCopy {
            get {
                return ResourceManager.GetString("msgCopy", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgCopyright and msgCopyrightText are looked up independently, so a culture can
        /// translate one while the other falls back to neutral text.
        /// </summary>
        public static string msgCopyright {
            get {
                return ResourceManager.GetString("msgCopyright", resourceCulture);
            }
        }
        
        public static string msgCopyrightText {
            get {
                return ResourceManager.GetString("msgCopyrightText", resourceCulture);
            }
        }
        
        public static string msgCouldNotFindMultiTransExec {
            get {
                return ResourceManager.GetString("msgCouldNotFindMultiTransExec", resourceCulture);
            }
        }
        
        public static string msgCouldNotStartMultiTrans {
            get {
                return ResourceManager.GetString("msgCouldNotStartMultiTrans", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgCut, like msgCopy above, is a single-entry lookup whose text follows resourceCulture
        /// on the next read.
        /// </summary>
        public static string msgCut {
            get {
                return ResourceManager.GetString("msgCut", resourceCulture);
            }
        }
        
        public static string msgDescriptionIsEmpty {
            get {
                return ResourceManager.GetString("msgDescriptionIsEmpty", resourceCulture);
            }
        }
        
        public static string msgDisconnected {
            get {
                return ResourceManager.GetString("msgDisconnected", resourceCulture);
            }
        }
        
        public static string msgDuplicateSource {
            get {
                return ResourceManager.GetString("msgDuplicateSource", resourceCulture);
            }
        }
        
        /// <summary>
        /// The msgError keys each return a message entry only; these getters attach no exception
        /// details, so callers that report an error must add any specifics themselves.
        /// </summary>
        public static string msgErrorConvertingFile {
            get {
                return ResourceManager.GetString("msgErrorConvertingFile", resourceCulture);
            }
        }
        
        public static string msgErrorDeleteConfig {
            get {
                return ResourceManager.GetString("msgErrorDeleteConfig", resourceCulture);
            }
        }
        
        public static string msgErrorDisconnectingMT {
            get {
                return ResourceManager.GetString("msgErrorDisconnectingMT", resourceCulture);
            }
        }
        
        public static string msgErrorExportingFile {
            get {
                return ResourceManager.GetString("msgErrorExportingFile", resourceCulture);
            }
        }
        
        public static string msgErrorWhileOpening {
            get {
                return ResourceManager.GetString("msgErrorWhileOpening", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgFetchFromTermBaseWeb, msgFetchFromTextBaseWeb and msgFetchFromWebOptions share a stem
        /// but are three separate keys matched as whole strings.
        /// </summary>
        public static string msgFetchFromTermBaseWeb {
            get {
                return ResourceManager.GetString("msgFetchFromTermBaseWeb", resourceCulture);
            }
        }
        
        public static string msgFetchFromTextBaseWeb {
            get {
                return ResourceManager.GetString("msgFetchFromTextBaseWeb", resourceCulture);
            }
        }
        
        public static string msgFetchFromWebOptions {
            get {
                return ResourceManager.GetString("msgFetchFromWebOptions", resourceCulture);
            }
        }
        
        public static string msgFileLocation {
            get {
                return ResourceManager.GetString("msgFileLocation", resourceCulture);
            }
        }
        
        public static string msgFileModified {
            get {
                return ResourceManager.GetString("msgFileModified", resourceCulture);
            }
        }
        
        public static string msgFind {
            get {
                return ResourceManager.GetString("msgFind", resourceCulture);
            }
        }
        
        public static string msgFindAsFilter {
            get {
                return ResourceManager.GetString("msgFindAsFilter", resourceCulture);
            }
        }
        
        public static string msgGlossaries {
            get {
                return ResourceManager.GetString("msgGlossaries", resourceCulture);
            }
        }
        
        public static string msgHistory {
            get {
                return ResourceManager.GetString("msgHistory", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgIdenticalSegments and msgIdenticalSegmentsReplacement, like
        /// msgAskUserAboutReplacingIdenticalSegments above, are distinct entries; one being missing
        /// in a culture does not affect the others.
        /// </summary>
        public static string msgIdenticalSegments {
            get {
                return ResourceManager.GetString("msgIdenticalSegments", resourceCulture);
            }
        }
        
        public static string msgIdenticalSegmentsReplacement {
            get {
                return ResourceManager.GetString("msgIdenticalSegmentsReplacement", resourceCulture);
            }
        }
        
        public static string msgImportedFileIsNotSaved {
            get {
                return ResourceManager.GetString("msgImportedFileIsNotSaved", resourceCulture);
            }
        }
        
        public static string msgImportingFile {
            get {
                return ResourceManager.GetString("msgImportingFile", resourceCulture);
            }
        }
        
        public static string msgIncorrectNumberFormat {
            get {
                return ResourceManager.GetString("msgIncorrectNumberFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// A long key like this must match the resource entry exactly, since GetString compares the
        /// full name and a single differing character means no match.
        /// </summary>
        public static string msgLanguageFileChangedByExternalApplication {
            get {
                return ResourceManager.GetString("msgLanguageFileChangedByExternalApplication", resourceCulture);
            }
        }
        
        public static string msgLatestChangedNotSaved {
            get {
                return ResourceManager.GetString("msgLatestChangedNotSaved", resourceCulture);
            }
        }
        
        public static string msgLength {
            get {
                return ResourceManager.GetString("msgLength", resourceCulture);
            }
        }
        
        public static string msgLock {
            get {
                return ResourceManager.GetString("msgLock", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgMaxCharacterCount, msgMaxLength and msgMaxWidth resolve separately; the class stores
        /// no numbers and enforces no limits, it only returns text.
        /// </summary>
        public static string msgMaxCharacterCount {
            get {
                return ResourceManager.GetString("msgMaxCharacterCount", resourceCulture);
            }
        }
        
        public static string msgMaxLength {
            get {
                return ResourceManager.GetString("msgMaxLength", resourceCulture);
            }
        }
        
        public static string msgMaxWidth {
            get {
                return ResourceManager.GetString("msgMaxWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgMergeWithNext and msgMergeWithPrevious are independent lookups; adding a related
        /// string means adding an entry under a new key and a property whose literal repeats that
        /// key.
        /// </summary>
        public static string msgMergeWithNext {
            get {
                return ResourceManager.GetString("msgMergeWithNext", resourceCulture);
            }
        }
        
        public static string msgMergeWithPrevious {
            get {
                return ResourceManager.GetString("msgMergeWithPrevious", resourceCulture);
            }
        }
        
        /// <summary>
        /// The msgMissing keys each fetch one entry; none of these getters inspects or counts
        /// anything, they only supply wording.
        /// </summary>
        public static string msgMissingNumbers {
            get {
                return ResourceManager.GetString("msgMissingNumbers", resourceCulture);
            }
        }
        
        public static string msgMissingParentheses {
            get {
                return ResourceManager.GetString("msgMissingParentheses", resourceCulture);
            }
        }
        
        public static string msgMissingQuotations {
            get {
                return ResourceManager.GetString("msgMissingQuotations", resourceCulture);
            }
        }
        
        public static string msgMissingTag {
            get {
                return ResourceManager.GetString("msgMissingTag", resourceCulture);
            }
        }
        
        public static string msgMissingTerminology {
            get {
                return ResourceManager.GetString("msgMissingTerminology", resourceCulture);
            }
        }
        
        public static string msgMTConnectError {
            get {
                return ResourceManager.GetString("msgMTConnectError", resourceCulture);
            }
        }
        
        public static string msgMultiTransXliffEditor {
            get {
                return ResourceManager.GetString("msgMultiTransXliffEditor", resourceCulture);
            }
        }
        
        public static string msgNoLicense {
            get {
                return ResourceManager.GetString("msgNoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgNone is an ordinary entry; a null result from it signals only that the key was not
        /// found in any culture of the chain.
        /// </summary>
        public static string msgNone {
            get {
                return ResourceManager.GetString("msgNone", resourceCulture);
            }
        }
        
        public static string msgNoTranslation {
            get {
                return ResourceManager.GetString("msgNoTranslation", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgNotXliffOrTmx is text only; the getter performs no format detection of its own.
        /// </summary>
        public static string msgNotXliffOrTmx {
            get {
                return ResourceManager.GetString("msgNotXliffOrTmx", resourceCulture);
            }
        }
        
        public static string msgNumberOfReplacements {
            get {
                return ResourceManager.GetString("msgNumberOfReplacements", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgOpeningFile and msgOpeningXLIFFFile are separate keys, so the wording for each case
        /// can be translated differently.
        /// </summary>
        public static string msgOpeningFile {
            get {
                return ResourceManager.GetString("msgOpeningFile", resourceCulture);
            }
        }
        
        public static string msgOpeningXLIFFFile {
            get {
                return ResourceManager.GetString("msgOpeningXLIFFFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// msgPartialTranslation, like every property in this class, is static and get-only: it
        /// needs no instance, and its result changes only through the resource entries or
        /// resourceCulture.
        /// </summary>
        public static string msgPartialTranslation {
            get {
                return ResourceManager.GetString("msgPartialTranslation", resourceCulture);
            }
        }
    }
}
