/*
 * Abstract base for an import option: an id, a description read from resources by DescriptionId, a
 * value that subclasses expose both as an object and as a string, and lists of document types the
 * option applies to or is excluded from. getDisplay and ToXml build a display label and an XML
 * element from these parts, each joining a format list through getFormatsString.
 */
using System;
using System.Collections.Generic;
using BridaVel.Common.Types;
using BridaVel.Utilities.CSharp.Common.XML;
using BridaVel.Utilities.CSharp.Common.Resources;

namespace BridaVel.Common.ImportOptions
{
    public abstract class ImportOption
    {
        public string OptionId { get; set; }

        internal string DescriptionId { get; set; }

        public string GetDescription()
        {
            return ResourceImportOptions.ResourceManager.GetString(DescriptionId);
        }

        public string GetDescription(string uiLang)
        {
            // uiLang must be a culture name that the CultureInfo constructor accepts, or the
            // constructor throws before any resource lookup.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(uiLang);

            return ResourceImportOptions.ResourceManager.GetString(DescriptionId, culture);
        }

        public abstract object Value { get; set; }

        public abstract string ValueAsString { get; set; }

        public abstract string OptionType { get; }

        public List<XliffDocumentType> FormatSpecific { get; set; }

		public List<XliffDocumentType> FormatExcluded {get; set;}

		private bool mXliffEditorOnly;

		public bool XliffEditorOnly
		{
			get { return mXliffEditorOnly; }
			set { mXliffEditorOnly = value; }
		}

        public string getDisplay(string uiLang) 
        {
            // A null uiLang falls back to the resource manager's lookup for the current UI
            // culture.
            string msg = uiLang != null ? this.GetDescription(uiLang) : this.GetDescription();
            string s = this.getFormatsString(this.FormatSpecific);
            if (!string.IsNullOrEmpty(s))
            {
                // With two specific formats the label reads "description (a;b)", where the joined
                // type names are lowercased.
                return msg + " (" + s.ToLower() + ")";
            }
            return msg;
        }

        private string getFormatsString(List<XliffDocumentType> list)
        {
            // A null or empty list gives "", which getDisplay treats as no suffix and ToXml writes
            // as an empty attribute.
            string s = "";
            if (list != null)
            {
                foreach (XliffDocumentType type in list)
                {
                    if (s.Length > 0)
                    {
                        s += ";";
                    }
                    // Each type adds its ToString() name, with ';' only between names and never at
                    // the end.
                    s = s + type;
                }
            }
            return s;
        }

        public string ToXml(string uiLang)
        {
            // This calls the culture overload directly, without the null fallback used in
            // getDisplay.
            string sDescription = string.Format("<Description>{0}</Description>", XmlHelper.EscapeXml(this.GetDescription(uiLang)));
            string sValue = string.Format("<Value>{0}</Value>", XmlHelper.EscapeXml(this.ValueAsString));
            string formats = this.getFormatsString(this.FormatSpecific);
            string formatsExcluded = this.getFormatsString(this.FormatExcluded);
            // The placeholders are out of order: {5}, the excluded formats, sits in the attribute
            // list, while {3} and {4} are the Description and Value child elements.
            return string.Format("<ImportOption Id='{0}' Type='{1}' Formats='{2}' FormatsExcluded ='{5}'>{3}{4}</ImportOption>",
                  this.OptionId, this.OptionType, formats, sDescription, sValue, formatsExcluded);
        }
    }
}
