using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BridaVel.Languages
{
    #region Classes
    /// <summary>
    /// This structure will hold the language details (from the DB) that we might need to use in the Vista business layer
    /// </summary>
    [Serializable]
    public class Language
    {
        public Language()
        {
            Iso2LetterCode = string.Empty;
            Iso6392BCode = string.Empty;
            LanguageFont = string.Empty;
            DefaultCollation = string.Empty;
            DefaultCulture = string.Empty;
            ImportExportMapping = string.Empty;
            DisplayNames = new SortedList<string, LanguageDisplayName>();
        }

        public Language(string iso3LetterCode, string iso2LetterCode, string iso6392BCode, int code, bool isCustomLanguage)
        {
            Iso3LetterCode = iso3LetterCode;
            Iso2LetterCode = iso2LetterCode;
            Iso6392BCode = iso6392BCode;
            Code = code;
            IsCustomLanguage = isCustomLanguage;
            DisplayNames = new SortedList<string, LanguageDisplayName>();
        }

        #region Properties
        public string Iso3LetterCode { get; set; }
        public string Iso2LetterCode { get; set; }
        public string Iso6392BCode { get; set; }
        public int Code { get; set; }
        public string LanguageFont { get; set; }
        public int LanguageFontSize { get; set; }
        public string DefaultCollation { get; set; }
        public string DefaultCulture { get; set; }
        public string ImportExportMapping { get; set; }
        public bool IsRTL { get; set; }
        public bool IsCustomLanguage { get; set; }
        public bool AdvancedLinguistics { get; set; }
        public bool IsSelected { get; set; }


        public bool IsCJKCharCounted { get; set; }        
        /// <summary>
        /// Only the two Code values listed here report false; every other Code, including a zero
        /// Code from the parameterless constructor, reports true.
        /// </summary>
        public bool SeparatesWordsWithSpaces { get { return Code != 2560 && Code != 2926; } }

        public int DisplayNameCount { get { return DisplayNames.Count; } }
        public LanguageDisplayName this[int index]
        {
            get
            {
                // Values follow the sorted key order, so an index refers to the position among UI
                // language codes, not the order of adding.
                if (index >= 0 && index < DisplayNames.Values.Count)
                    return DisplayNames.Values[index];
                throw new IndexOutOfRangeException(string.Format("language of ISO \"{0}\" doesn't have a localised name of index {1}", Iso3LetterCode, index));
            }
        }

        public SortedList<string, LanguageDisplayName> DisplayNames { get; set; }
        public LanguageMapping MappedLanguage { get; set; }
        #endregion

        public string ToXml()
        {
            return Serialization.toXML(this);
        }

        public void addDisplayName(string uiLang, string value)
        {
            // SortedList.Add throws on a duplicate uiLang; callers that may repeat a code must
            // check DisplayNames first.
            DisplayNames.Add(uiLang, new LanguageDisplayName(uiLang, value));
        }

        public string getDisplayName(string uiLang)
        {
            if (DisplayNames != null)
            {
                // A code shorter than three characters is taken as a culture name and turned into
                // its three-letter ISO name, so "en" looks up the same key as "eng".
                // GetCultureInfo throws for a name it does not know, and a null uiLang throws on
                // Length.
                if (uiLang.Length < 3)
                {
                    uiLang = System.Globalization.CultureInfo.GetCultureInfo(uiLang).ThreeLetterISOLanguageName;
                }
                LanguageDisplayName name = null;
                // Lookup order is the requested UI language, then "eng", then the first entry in
                // key order. Empty string is returned only when the list is empty or null.
                if (!DisplayNames.TryGetValue(uiLang, out name))
                {
                    if (!DisplayNames.TryGetValue("eng", out name))
                    {
                        if (DisplayNames.Count > 0)
                        {
                            // DisplayNames is a SortedList, so index 0 is the entry with the
                            // lowest UI language key, not the first one added.
                            name = DisplayNames.Values[0];
                        }
                    }
                }
                if (name != null)
                {
                    return name.DisplayName;
                }
            }
            return string.Empty;
        }

    }

    /// <summary>
    /// This is the class that holds all the languages for Vista
    /// </summary>
    [Serializable]
    public class LanguageCollection : System.Collections.Generic.IEnumerable<Language>
    {
        public LanguageCollection()
        {

        }

        public LanguageCollection(IEnumerable<Language> languages)
        {
            AddRange(languages);
        }

        #region Interface
        /// <summary>
        /// Keys are always the lower-cased three-letter code, so every lookup, add and remove below
        /// lowers its argument before touching the dictionary.
        /// </summary>
        private readonly SortedDictionary<string, Language> mLanguages = new SortedDictionary<string, Language>();

        /// <summary>
        /// We want to be able to access the language tables much like a dictionary
        /// so we provide accessor to those methods based on lookups we figure people
        /// will want.
        /// </summary>
        /// <param name="iso3LetterCode"></param>
        /// <returns></returns>
        public Language this[string iso3LetterCode]
        {
            get
            {
                // A null or empty code returns null rather than throwing, unlike the setter and
                // Delete, which call ToLower on the argument.
                if (string.IsNullOrEmpty(iso3LetterCode))
                    return null;

                Language lang = null;
                if (!mLanguages.TryGetValue(iso3LetterCode.ToLower(), out lang))
                    return null;

                return lang;
            }
            set
            {
                // The setter replaces an existing entry without checking that value.Iso3LetterCode
                // matches the key, so the key can differ from the language's own code.
                string s = iso3LetterCode.ToLower();
                if (mLanguages.ContainsKey(s))
                    mLanguages[s] = value;
                else
                    mLanguages.Add(s, value);
            }
        }

        /// <summary>
        /// Index operator to get Language by its index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Language this[int index]
        {
            // ElementAt walks the sorted values, so each call costs time linear in the index;
            // looping by index over all languages is quadratic.
            get { return (index >= 0 && index < mLanguages.Values.Count) ? mLanguages.Values.ElementAt(index) : null; }
        }

        public int Count
        {
            get { return mLanguages.Count; }
        }

        /// <summary>
        /// Add a new language to the dictionary
        /// </summary>
        /// <param name="language">the language to add</param>
        /// <returns>true if added, false if language already exist in Language dictionary</returns>
        public bool Add(Language language)
        {
            // A language without a three-letter code is rejected, because that code is the only
            // key.
            if (language == null || string.IsNullOrEmpty(language.Iso3LetterCode))
                return false;

            Language lang = null;
            var key = language.Iso3LetterCode.ToLower();
            // An existing entry is never overwritten here; use the string indexer to replace one.
            if (!mLanguages.TryGetValue(key, out lang))
            {
                mLanguages.Add(key, language);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// This method add a range of Langauge to the collection
        /// </summary>
        /// <param name="languages"></param>
        /// <returns></returns>
        public bool AddRange(IEnumerable<Language> languages)
        {
            // Results of Add are ignored, so this always returns true even when duplicates or
            // nulls were skipped.
            foreach (var lang in languages)
            {
                this.Add(lang);
            }
            return true;
        }

        /// <summary>
        /// This method add a range of Language to the collecation. Languages not added
        /// are kept in list failed and returned by reference to caller
        /// </summary>
        /// <param name="languages"></param>
        /// <param name="failed"></param>
        /// <returns></returns>
        public bool AddRange(List<Language> languages, out List<Language> failed)
        {
            List<Language> skipped = new List<Language>();
            // Duplicates and nulls end up in failed in their input order; the return value is true
            // only when every language was added.
            languages.ForEach(l => { if (!Add(l)) skipped.Add(l); });
            failed = skipped;
            return failed.Count == 0;
        }

        /// <summary>
        /// remove method given a language 3 letter code
        /// </summary>
        /// <param name="iso3LetterCode"></param>
        /// <returns></returns>
        public bool Delete(string iso3LetterCode)
        {
            return mLanguages.Remove(iso3LetterCode.ToLower());
        }

        /// <summary>
        /// This method returns a list of localized language given the uiLanguageIsoCode (3 letter iso)
        /// </summary>
        /// <param name="uiLanguageIsoCode"></param>
        /// <returns></returns>
        public List<LocalizedLanguage> GetLocalizedList(string uiLanguageIsoCode)
        {
            // The list follows the key order of the collection; each display name uses the same
            // fallback chain as getDisplayName.
            return mLanguages.Select(l => new LocalizedLanguage() { Iso3Code = l.Value.Iso3LetterCode, DisplayName = l.Value.getDisplayName(uiLanguageIsoCode) }).ToList();
        }

        /// <summary>
        /// This method returns languages as a list of languages
        /// </summary>
        /// <returns></returns>
        public List<Language> ToList()
        {
            return mLanguages.Values.ToList();
        }

        /// <summary>
        /// This method returns a language that has the matching Code, or
        /// null if no match was found.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Language GetByCode(int code)
        {
            // Code is not a key, so this scans all languages and returns the first in three-letter
            // key order when several share a Code.
            return mLanguages.Values.FirstOrDefault(lang => lang.Code == code);
        }

        /// <summary>
        /// method that allow us to check if a language is in the collection or not
        /// </summary>
        /// <param name="iso3LetterCode"></param>
        /// <returns></returns>
        public bool contains(string iso3LetterCode)
        {
            return mLanguages.ContainsKey(iso3LetterCode.ToLower());
        }
        public bool contains(int code)
        {
            // Linear scan over all languages, like GetByCode.
            return mLanguages.Values.Any(l => l.Code == code);
        }

        /// <summary>
        /// This method convert language collection to xml string equivalent
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf=16", "yes"));
            XElement root = new XElement("Languages");
            doc.Add(root);
            // Languages are written in key order, so the output is stable for the same content.
            foreach (var lang in mLanguages.Values)
            {
                XElement xLang = new XElement("Language");
                root.Add(xLang);
                xLang.Add(new XAttribute("iso3LetterCode", lang.Iso3LetterCode));
                xLang.Add(new XAttribute("iso2LetterCode", lang.Iso2LetterCode));
                xLang.Add(new XAttribute("iso6392BCode", lang.Iso6392BCode));
                xLang.Add(new XAttribute("code", lang.Code));
                xLang.Add(new XAttribute("languageFont", lang.LanguageFont ?? String.Empty));
                xLang.Add(new XAttribute("languageFontSize", lang.LanguageFontSize));
                xLang.Add(new XAttribute("defaultCollation", lang.DefaultCollation ?? String.Empty));
                xLang.Add(new XAttribute("isRTL", lang.IsRTL.ToString()));
                xLang.Add(new XAttribute("isCustomLanguage", lang.IsCustomLanguage.ToString()));
                xLang.Add(new XAttribute("defaultCulture", lang.DefaultCulture ?? String.Empty));
                // ImportExportMapping may be null when set after construction; an XAttribute
                // cannot hold null, so it is written as empty.
                xLang.Add(new XAttribute("importExportMapping", lang.ImportExportMapping ?? String.Empty));
                xLang.Add(new XAttribute("isCJKCharCounted", lang.IsCJKCharCounted.ToString()));
                xLang.Add(new XAttribute("isSelected", lang.IsSelected.ToString()));
                XElement xLangNames = new XElement("DisplayNames");
                xLang.Add(xLangNames);
                foreach(var dname in lang.DisplayNames.Values)
                {
                    XElement xName = new XElement("DisplayName");
                    xLangNames.Add(xName);
                    xName.Add(new XAttribute("uiLanguageIsoCode", dname.UiLanguageIsoCode));
                    xName.Add(new XAttribute("DisplayName", dname.DisplayName));
                }
            }
            return doc.ToString();
        }

        /// <summary>
        /// This method adds the languages deserialized from xmlString to mLanguages
        /// </summary>
        /// <param name="xmlString"></param>
        public void LoadFromXml(string xmlString, bool loadAll)
        {
            // loadAll false means only languages marked isCustomLanguage="True" are read.
            // Languages already in the collection are kept, and incoming ones with a code already
            // present are dropped by Add.
            Serialization.ReadCollection(xmlString, !loadAll, true, this);
        }

        /// <summary>
        ///  using the language codes (3 letters ISO) and a localzied iso code (3 letter) provided we'll
        ///  grab the localized name of each and return them to the caller in a list
        /// </summary>
        /// <param name="localeIsoCode"></param>
        /// <returns></returns>
        public List<LocalizedLanguage> GetLocalizedLanguages(string localeIsoCode)
        {
            // Same result as GetLocalizedList, built with a loop instead of LINQ.
            List<LocalizedLanguage> retVal = new List<LocalizedLanguage>();
            foreach (var lang in mLanguages.Values)
            {
                retVal.Add(new LocalizedLanguage() { Iso3Code = lang.Iso3LetterCode, DisplayName = lang.getDisplayName(localeIsoCode) });
            }

            return retVal;
        }
        #endregion

        #region IEnumerable implementation
        public IEnumerator<Language> GetEnumerator()
        {
            return mLanguages.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }

    [Serializable]
    public class LanguageDisplayName
    {
        public LanguageDisplayName(string lang, string name)
        {
            UiLanguageIsoCode = lang;
            DisplayName = name;
        }

        public string UiLanguageIsoCode { get; set; }
        public string DisplayName { get; set; }
    }

    

    /// <summary>
    /// Localized version of the Language object.
    /// This version uses the displayname for the language and not the iso code.
    /// </summary>
    public class LocalizedLanguage
    {
        public string Iso3Code { get; set; }
        public string DisplayName { get; set; }

    }
    #endregion

    #region Language Mapping

    /// <summary>
    /// Stores the mapping of a language to a Culture used in a specfic mapping store
    /// </summary>
    [Serializable]
    public class LanguageMapping
    {
        public LanguageMappingProvider LanguageProvider { get; set; }
        public string LanguageName { get; set; }
        public string LanguageCulture { get; set; }
        public string LanguageCode { get; set; }
    }

    /// <summary>
    /// Stores a specific language mapping the source can be anything, but when the source is a specfic
    /// LanguageMappingProvider, this defines a 1:1 mapping.
    /// </summary>
    [Serializable]
    public class LanguageMappingEquivalence
    {
        public Language TargetLanguage { get; set; }
        public string SourceCode { get; set; }
    }

    [Serializable]
    public class LanguageMappingProvider
    {
        public string Name { get; set; }
    }

    public class LanguageMappingNotFoundException : Exception
    {
        public LanguageMappingNotFoundException(string languageCode) :
            base(string.Format("The language {0} is not mapped",languageCode))
        {
        }
    }
    #endregion

    #region Language link
    /// <summary>
    /// This class record a dictionary of language converstion template path.
    /// The LanguageLink class will allow us to override the exclude when specified
    /// by the user in Vista.
    /// The format will be in a```<LanguagePair iso1="eng" iso2="Path.exclude">``` format
    /// </summary>
    public class LanguageLink
    {
        /// <summary>
        /// This takes an xml section from vista.internal.config.xml and loads the link dictionary with
        /// the iso and path
        /// </summary>
        /// <param name="xml">the string holding the Links section</param>
        public void fromXML(string xml)
        {
            // The existing links are cleared first, so a null or empty string leaves the table
            // empty instead of unchanged.
            mLink.Clear();
            if (!String.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the config text are
                // not fetched.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                // Every child node is cast to XmlElement; a comment or text node among the
                // children makes the foreach throw InvalidCastException.
                foreach (XmlElement el in doc.DocumentElement.ChildNodes)
                {
                    string key = el.GetAttribute("iso1");
                    string value = el.GetAttribute("iso2");
                    // addLink keeps the first entry for a repeated iso1, so later duplicates in
                    // the XML are ignored.
                    addLink(key, value);
                }
            }
        }

        /// <summary>
        /// This method return a serialized version of the xmldocument
        /// </summary>
        /// <returns></returns>
        public string toXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement xRoot = doc.CreateElement("Root");
            doc.AppendChild(xRoot);
            foreach (var link in mLink)
            {
                XmlElement xLink = doc.CreateElement("LanguagePair");
                XmlAttribute xAttr = doc.CreateAttribute("iso1");
                xAttr.Value = link.Key;
                xLink.Attributes.Append(xAttr);
                xAttr = doc.CreateAttribute("iso2");
                xAttr.Value = link.Value;
                xLink.Attributes.Append(xAttr);
                xRoot.AppendChild(xLink);
            }
            return doc.OuterXml;
        }

        public void link(string iso1, string path)
        {
            // Unlike addLink, this overwrites any existing entry for iso1.
            mLink[iso1] = path;
        }

        public void breaklink(string iso1, string iso2)
        {
            string s;
            if (mLink.TryGetValue(iso1, out s))
            {
                mLink.Remove(iso1);
            }
        }

        public void removeLink(string iso1)
        {
            mLink.Remove(iso1);
        }

        /// <summary>
        /// Returns false and keeps the old path when iso1 is already present.
        /// </summary>
        public bool addLink(string iso1, string path)
        {
            if (!mLink.ContainsKey(iso1))
            {
                mLink[iso1] = path;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A linked language uses its stored path as given; otherwise the default is basePath plus
        /// the code and ".exclude", for example "C:\\Ex" and "fra" give "C:\\Ex\\fra.exclude".
        /// </summary>
        public string mapLanguagePath(string basePath, string langIso)
        {
            string path;
            if (!mLink.TryGetValue(langIso, out path))
            {
                path = System.IO.Path.Combine(basePath, langIso + ".exclude");
            }
            return path;
        }

        /// <summary>
        /// this link table is keyed with the language iso and the value is the
        /// full path string used to point to the exclude file.
        /// </summary>
        private Dictionary<string, string> mLink = new Dictionary<string, string>();
        /// <summary>
        /// Setting Link swaps in the caller's dictionary itself, so later changes through either
        /// reference are shared.
        /// </summary>
        public Dictionary<string, string> Link { get { return mLink; } set { mLink = value; } }
    }
    #endregion

    public class Serialization
    {
        /// <summary>
        /// This method reads the xml element representing a language and returns a Language class instance
        /// </summary>
        /// <param name="xmlLang"></param>
        /// <returns></returns>
        public static Language ReadLanguage(XmlElement xmlLang, bool localization)
        {
            //Language must have a 3 letter iso code
            var iso3Code = string.Empty;
            // GetAttribute returns an empty string when the attribute is missing, and the
            // collection's Add rejects a language with an empty code.
            iso3Code = xmlLang.GetAttribute("iso3LetterCode");
            //according the language DB we might or might not have the a 2 letter ISO code or a Bibliographic
            var iso2Code = xmlLang.GetAttribute("iso2LetterCode");
            var iso2BCode = xmlLang.GetAttribute("iso6392BCode");
            //Language must have a code!!
            var code = int.Parse(xmlLang.GetAttribute("code"));
            //next set the language font and the font size
            var font = xmlLang.GetAttribute("languageFont");
            if (string.IsNullOrEmpty(font))
            {
                // A missing or empty font falls back to this font name.
                font = "Arial Unicode MS";
            }
            int fontsize;
            if (!int.TryParse(xmlLang.GetAttribute("languageFontSize"), out fontsize))
            {
                // A missing or unparsable size falls back to 8.
                fontsize = 8;
            }
            var collation = xmlLang.GetAttribute("defaultCollation");
            // The booleans match the exact text "True"; "true" or "1" read as false. Both writers
            // in this file produce "True" and "False".
            var isRTL = xmlLang.GetAttribute("isRTL") == "True";
            var isCustomLang = xmlLang.GetAttribute("isCustomLanguage") == "True";
            var culture = xmlLang.GetAttribute("defaultCulture");            
            var exportMap = string.Empty;
            // Older XML may lack this attribute; the value stays empty rather than null.
            if (xmlLang.HasAttribute("importExportMapping"))
            {
                exportMap = xmlLang.GetAttribute("importExportMapping");
            }
            var IsCJKCounted = false;
            if (xmlLang.HasAttribute("isCJKCharCounted"))
            {
                IsCJKCounted = xmlLang.GetAttribute("isCJKCharCounted") == "True";
            }
            var isSelected = xmlLang.GetAttribute("isSelected") == "True";
            Language retVal = new Language()
            {
                Iso3LetterCode = iso3Code,
                Iso2LetterCode = iso2Code,
                Iso6392BCode = iso2BCode,
                Code = code,
                LanguageFont = font,
                LanguageFontSize = fontsize,
                DefaultCollation = collation,
                IsRTL = isRTL,
                IsCustomLanguage = isCustomLang,
                DefaultCulture = culture,
                ImportExportMapping = exportMap,
                IsCJKCharCounted = IsCJKCounted,
                IsSelected = isSelected
            };

            //finally the display names
            foreach (XmlElement child in xmlLang.GetElementsByTagName("DisplayName"))
            {
                // Display names are read from the uiLanguageIsoCode attribute, falling back to the
                // lang attribute that toXML writes.
                string iso6393code = child.GetAttribute("uiLanguageIsoCode");
                if (string.IsNullOrEmpty(iso6393code))
                {
                    iso6393code = child.GetAttribute("lang");
                }
                // The first DisplayName for a UI language wins; later duplicates are skipped so
                // SortedList.Add does not throw.
                if (!(retVal.DisplayNames.ContainsKey(iso6393code)))
                {
                    // The name is taken from the name attribute, falling back to the DisplayName
                    // attribute; when both are missing, the display name is an empty string.
                    string name = child.GetAttribute("name");
                    if (string.IsNullOrEmpty(name))
                    {
                        name = child.GetAttribute("DisplayName");
                    }
                    LanguageDisplayName displayname = new LanguageDisplayName(iso6393code, name);
                    retVal.DisplayNames.Add(iso6393code, displayname);
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method read a serialized xml string of a Language Class instance and returns the
        /// deserialized instance
        /// </summary>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public static Language ReadLanguage(string xmlData, bool localization)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlData);
            return ReadLanguage(doc.DocumentElement, localization);
        }

        public static void ReadCollection(string xmlData, bool customOnly, bool localization, LanguageCollection languages)
        {
            // A null or empty string or a null target collection leaves the collection unchanged
            // without error.
            if (string.IsNullOrEmpty(xmlData) || languages == null) return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlData);

            // Language elements are found at any depth, so the root element name does not matter.
            var xmlELangs = doc.GetElementsByTagName("Language");
            foreach (XmlElement xmlLang in xmlELangs)
            {
                var IsCustomLang = xmlLang.GetAttribute("isCustomLanguage") == "True";
                // The custom flag is checked before parsing, so skipped languages never reach
                // int.Parse on their code.
                if (customOnly && !IsCustomLang) continue;
                Language lang = ReadLanguage(xmlLang, localization);
                // ReadLanguage never returns null here; a bad element throws instead.
                if (lang == null) continue;
                languages.Add(lang);
            }
        }

        public static string toXML(Language lang)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Language");
            doc.AppendChild(root);
            XmlAttribute attr = doc.CreateAttribute("iso3LetterCode");
            attr.Value = lang.Iso3LetterCode;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("iso2LetterCode");
            attr.Value = lang.Iso2LetterCode;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("iso6392BCode");
            attr.Value = lang.Iso6392BCode;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("code");
            attr.Value = lang.Code.ToString();
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("languageFont");
            attr.Value = lang.LanguageFont;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("languageFontSize");
            attr.Value = lang.LanguageFontSize.ToString();
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("defaultCollation");
            attr.Value = lang.DefaultCollation;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("isRTL");
            attr.Value = lang.IsRTL ? "True" : "False";
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("isCustomLanguage");
            attr.Value = lang.IsCustomLanguage ? "True" : "False";
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("defaultCulture");
            attr.Value = lang.DefaultCulture;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("importExportMapping");
            // Written as is; XmlAttribute accepts a null value and writes an empty attribute.
            attr.Value = lang.ImportExportMapping;
            root.Attributes.Append(attr);
            attr = doc.CreateAttribute("isCJKCharCounted");
            attr.Value = lang.IsCJKCharCounted ? "True" : "False";
            root.Attributes.Append(attr);
            XmlElement displayNames = doc.CreateElement("DisplayNames");
            foreach (var dname in lang.DisplayNames.Values)
            {
                XmlElement node = doc.CreateElement("DisplayName");
                // This writer uses the lang and name attribute names, which ReadLanguage accepts.
                attr = doc.CreateAttribute("lang");
                attr.Value = dname.UiLanguageIsoCode;
                node.Attributes.Append(attr);
                attr = doc.CreateAttribute("name");
                attr.Value = dname.DisplayName;
                node.Attributes.Append(attr);
                displayNames.AppendChild(node);
            }

            // The DisplayNames element is appended even when there are no names, so the output
            // always has it.
            root.AppendChild(displayNames);
            return doc.OuterXml;
        }
    }
}
