using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace BridaVel.BasicTypes.Metadata
{
    /// <summary>
    /// Summary description for UDFvalue.
    /// </summary>
    /// 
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
    [Guid("9DEE6D31-CBD5-482f-9702-906DC6C5C4E9")]
    [DebuggerDisplay("Value={Value} OwnerType={OwnerType}")]
    public class UDFValue : IUDFValue
    {
        /// <summary>
        /// ID of the system definition that records the source document, which lies above the
        /// 100000 system threshold.
        /// </summary>
        private const int SOURCE_DOCUMENT_DEFINITION_ID = 100009;

        #region Constructors
        public UDFValue()
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the UDF value ID.
        /// </summary>
        /// <value>The UDF value ID.</value>
        public int UDFValueID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UDF definition ID.
        /// </summary>
        /// <value>The UDF definition ID.</value>
        public int UDFDefinitionID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text value.
        /// </summary>
        /// <value>The text value.</value>
        public string TextValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the int value.
        /// </summary>
        /// <value>The int value.</value>
        public int IntValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date value.
        /// </summary>
        /// <value>The date value.</value>
        public DateTime DateValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UDF value GUID.
        /// </summary>
        /// <value>The UDF value GUID.</value>
        public Guid UDFValueGUID
        {
            get;
            set;
        }

        /// <summary>
        /// True only for values of the source-document system definition.
        /// </summary>
        public bool IsSourceDocumentDefinition
        {
            get
            {
                return SOURCE_DOCUMENT_DEFINITION_ID == this.UDFDefinitionID;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the UDF is readonly.
        /// </summary>
        /// <value>Readonly value of the UDF.</value>
        public bool ReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the owner.
        /// </summary>
        /// <value>The type of the owner.</value>
        public OwnerType OwnerType
        {
            get;
            set;
        }

        /// <summary>
        /// Text wins, then a date other than MinValue, then a nonzero number. An int of 0 with no
        /// text or date gives an empty string, and the type of the owning definition is never
        /// consulted.
        /// </summary>
        public string Value
        {
            get
            {
                if (!string.IsNullOrEmpty(this.TextValue))
                    return this.TextValue;

                if (DateValue != DateTime.MinValue)
                    return DateValue.ToString();

                if (IntValue != 0)
                    return IntValue.ToString();

                return string.Empty;
            }
        }
        #endregion Properties
    }
}
