using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace BridaVel.BasicTypes.Metadata
{
    /// <summary>
    /// ECMA-335, 9.5
    /// " Guids in the CLI are of two basic varieties: fixed or changing. A fixed
    /// GUID never changes. This type of Guid is used when the GUID signifies a special
    /// item. For example there is a Guid signifying the OLE IDispatch interface. By convention
    /// it always has the value of 00020400-0000-0000-C000-000000000046. A changing GUID is a GUID
    /// that comes into being through the XXXGUID custom attributes. A changing GUID always is tagged
    /// with the XXXGUID custom attribute. For example ClassInterfaceType.AutoDual has an associated GUID."
    /// 
    /// Hence:
    ///     If you want to explicitly define the GUID for an interface you need to use the 
    ///     ClassInterfaceType.None.
    /// </summary>
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0189495C-724A-4b66-BF0C-1F709FB25906")]
    [DebuggerDisplay("Description={Description} OwnerType={OwnerType}")]
    [DataContract()]
    public class UDFDefinition : IUDFDefinition, IEquatable<UDFDefinition>
    {
        #region Constants
        /// <summary>
        /// Option codes; kept as short while Options itself is an int.
        /// </summary>
        public const short OPTSYSTEM = 1;
        public const short OPTHIDDEN = 2;
        public const short OPTMANDATORY = 3;
        public const short OPTDELETED = 4;
        public const short OPTMULTIPLECHOICE = 5;
        public const short OPTMULTIPLEOCCURENCE = 6;

        /// <summary>
        /// Values of UDFTypeID, which RenderValue switches on to pick which UDFValue field to show.
        /// </summary>
        public const int TYPE_TEXT = 1;
        public const int TYPE_CHOICE = 2;
        public const int TYPE_DATE = 3;
        public const int TYPE_NUMBER = 4;

        /// <summary>
        /// IDs at or above this value count as system fields; see IsSystemField.
        /// </summary>
        private const int FirstSystemID = 100000;
        #endregion Constants

        #region Constructors
        /// <summary>
        /// A new definition starts with an empty choice list, so Parse can add to it directly, and
        /// starts as selected.
        /// </summary>
        public UDFDefinition()
        {
            UDFChoices = new List<UDFChoice>();
            IsSelected = true;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember(Name = "desc")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the owner.
        /// </summary>
        /// <value>The type of the owner.</value>
        [DataMember(Name = "owner_type")]
        public OwnerType OwnerType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the display sequence no.
        /// </summary>
        /// <value>The display sequence no.</value>
        [DataMember(Name = "seq")]
        public int DisplaySequenceNo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the choices separator.
        /// </summary>
        /// <value>The choices separator.</value>
        [DataMember(Name = "sep")]
        public char ChoicesSeparator
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the term base ID.
        /// </summary>
        /// <value>The term base ID.</value>
        [DataMember(Name = "tmb")]
        public int TermBaseID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text base ID.
        /// </summary>
        /// <value>The text base ID.</value>
        [DataMember(Name = "txb")]
        public int TextBaseID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parent ID.
        /// </summary>
        /// <value>The parent ID.</value>
        [DataMember(Name = "parent")]
        public int ParentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember(Name = "id")]
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the UDF.
        /// </summary>
        /// <value>The type of the UDF.</value>
        [DataMember(Name = "type")]
        public int UDFTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UDF choices.
        /// </summary>
        /// <value>The UDF choices.</value>
        [DataMember(Name = "choice")]
        public IList<UDFChoice> UDFChoices
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UDF group ID.
        /// </summary>
        /// <value>The UDF group ID.</value>
        [DataMember(Name = "group")]
        public int UDFGroupID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        [DataMember(Name = "default")]
        public string DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        [DataMember(Name = "options")]
        public int Options
        {
            get;
            set;
        }

        /// <summary>
        /// Enumerates the live choice list; throws if UDFChoices was set to null.
        /// </summary>
        public IEnumerator getUDFChoices()
        {
            return UDFChoices.GetEnumerator();
        }

        /// <summary>
        /// Client side property to record if this definition has been selected.
        /// </summary>
        [DataMember(Name = "selected")]
        public bool IsSelected { get; set; }

        /// <summary>
        /// True for any ID from 100000 upward, e.g. 100009 is a system field and 99999 is not.
        /// </summary>
        public bool IsSystemField
        {
            get
            {
                return this.ID >= FirstSystemID;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Builds a definition from a "UdfDef" element. Only ID is required: a missing ID element
        /// throws, while a missing or non-numeric element for any other field leaves that field at
        /// its default.
        /// </summary>
        public static UDFDefinition Parse(XElement element)
        {
            UDFDefinition def = new UDFDefinition();

            int temp;
            if (Int32.TryParse(element.Element("ID").Value, out temp))
                def.ID = temp;


            // Only the first character of the separator text is kept. Blank or whitespace text
            // leaves the separator at '\0'.
            var udfSep = element.Element("ChoicesSeparator") != null ? element.Element("ChoicesSeparator").Value : string.Empty;
            if (!string.IsNullOrWhiteSpace(udfSep))
                def.ChoicesSeparator = udfSep[0];


            def.DefaultValue = element.Element("DefaultValue") != null ? element.Element("DefaultValue").Value : string.Empty;
            def.Description = element.Element("Description") != null ? element.Element("Description").Value : string.Empty;

            short tempShort;
            OwnerType tempOwner;
            // OwnerType is read as a short number, or else as its enum name such as "Document".
            if (element.Element("OwnerType") != null && Int16.TryParse(element.Element("OwnerType").Value, out tempShort))
                def.OwnerType = (OwnerType)tempShort;
            else if (element.Element("OwnerType") != null && Enum.TryParse(element.Element("OwnerType").Value, out tempOwner))
                def.OwnerType = tempOwner;

            if (element.Element("UDFTypeID") != null && Int32.TryParse(element.Element("UDFTypeID").Value, out temp))
                def.UDFTypeID = temp;

            if (element.Element("ParentID") != null && Int32.TryParse(element.Element("ParentID").Value, out temp))
                def.ParentID = temp;

            if (element.Element("UDFGroupID") != null && Int32.TryParse(element.Element("UDFGroupID").Value, out temp))
                def.UDFGroupID = temp;

            if (element.Element("TermBaseID") != null && Int32.TryParse(element.Element("TermBaseID").Value, out temp))
                def.TermBaseID = temp;

            if (element.Element("TextBaseID") != null && Int32.TryParse(element.Element("TextBaseID").Value, out temp))
                def.TextBaseID = temp;

            if (element.Element("DisplaySequenceNo") != null && Int32.TryParse(element.Element("DisplaySequenceNo").Value, out temp))
                def.DisplaySequenceNo = temp;

            if (element.Element("Options") != null && Int32.TryParse(element.Element("Options").Value, out temp))
                def.Options = temp;

            // Descendants never returns null, so this check always passes. Choices are gathered
            // from any depth, not only under "Choices".
            if (element.Descendants("UdfChoice") != null)
            {
                foreach (var choiceElement in element.Descendants("UdfChoice"))
                    def.UDFChoices.Add(UDFChoice.Parse(choiceElement));
            }
            return def;
        }

        /// <summary>
        /// OwnerType is written by its enum name, which Parse reads back by name.
        /// </summary>
        public XElement ToXElement()
        {
            XElement defElement = new XElement("UdfDef",
                                                new XElement("ID", this.ID),
                                                new XElement("ChoicesSeparator", this.ChoicesSeparator == '\0' ? string.Empty : this.ChoicesSeparator.ToString()),
                                                new XElement("DefaultValue", this.DefaultValue),
                                                new XElement("Description", this.Description),
                                                new XElement("OwnerType", this.OwnerType),
                                                new XElement("UDFTypeID", this.UDFTypeID),
                                                new XElement("ParentID", this.ParentID),
                                                new XElement("UDFGroupID", this.UDFGroupID),
                                                new XElement("TermBaseID", this.TermBaseID),
                                                new XElement("TextBaseID", this.TextBaseID),
                                                new XElement("DisplaySequenceNo", this.DisplaySequenceNo),
                                                new XElement("Options", this.Options));

            // The "Choices" element is added only when there is at least one choice, so an empty
            // list leaves no trace in the XML.
            XElement choices = new XElement("Choices");
            if (this.UDFChoices != null && this.UDFChoices.Count > 0)
            {
                foreach (var c in UDFChoices)
                    choices.Add(c.ToXElement());

                defElement.Add(choices);
            }
            return defElement;
        }

        /// <summary>
        /// Returns the full XML text, not the description.
        /// </summary>
        public override string ToString()
        {
            return ToXElement().ToString();
        }

        /// <summary>
        /// Copies every field, then gives the clone its own list of cloned choices so the copy and
        /// the original never share choice objects.
        /// </summary>
        public UDFDefinition Clone()
        {
            var clone = (UDFDefinition)this.MemberwiseClone();

            if (this.UDFChoices != null)
            {
                clone.UDFChoices = new List<UDFChoice>();
                foreach (var choice in this.UDFChoices)
                {
                    clone.UDFChoices.Add(choice.Clone());
                }
            }
            return clone;
        }

        /// <summary>
        /// Renders by this definition's type only when the value belongs to this definition.
        /// Otherwise, or for an unknown type, the raw TextValue is returned.
        /// </summary>
        public string RenderValue(UDFValue value)
        {
            if (value.UDFDefinitionID == this.ID)
            {
                switch (this.UDFTypeID)
                {
                    case TYPE_TEXT:
                        return value.TextValue;
                    case TYPE_NUMBER:
                        return value.IntValue.ToString();
                    case TYPE_DATE:
                        // System date fields show the date and time; user date fields show the
                        // date only.
                        return this.IsSystemField ? value.DateValue.ToString() : value.DateValue.ToShortDateString();
                    case TYPE_CHOICE:
                        return this.GetChoiceText(value.IntValue);
                }
            }
            return value.TextValue;
        }

        /// <summary>
        /// Falls back to the numeric ID when no choice matches or the list is null, e.g. 7 renders
        /// as "7".
        /// </summary>
        private string GetChoiceText(int id)
        {
            var choice = this.UDFChoices != null ? this.UDFChoices.FirstOrDefault(ch => ch.ID == id) : null;
            return choice == null ? id.ToString() : choice.ChoiceValue;
        }
        #endregion Methods

        #region IEquatable
        /// <summary>
        /// Equality rests on ID alone. A null argument throws, and GetHashCode is not overridden to
        /// match.
        /// </summary>
        public bool Equals(UDFDefinition other)
        {
            return this.ID == other.ID;
        }
        #endregion
    }
}
