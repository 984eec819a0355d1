using System.Collections;
using System.Runtime.InteropServices;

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
    [Guid("A7E071BE-AD30-4d9b-A0C1-1B685669458B")]
    public interface IUDFDefinition
    {
        #region public properties
        /// <summary>
        /// The contract behind UDFDefinition. Its choices are exposed only through getUDFChoices.
        /// </summary>
        string Description
        {
            get;
            set;
        }

        OwnerType OwnerType
        {
            get;
            set;
        }

        int DisplaySequenceNo
        {
            get;
            set;
        }

        /// <summary>
        /// Character that separates multiple choices inside one text value.
        /// </summary>
        char ChoicesSeparator
        {
            get;
            set;
        }

        int ID
        {
            get;
            set;
        }

        int TermBaseID
        {
            get;
            set;
        }

        int TextBaseID
        {
            get;
            set;
        }

        int ParentID
        {
            get;
            set;
        }

        /// <summary>
        /// One of the UDFDefinition TYPE_ constants.
        /// </summary>
        int UDFTypeID
        {
            get;
            set;
        }

        int UDFGroupID
        {
            get;
            set;
        }

        string DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the option value; the UDFDefinition OPT constants name the codes.
        /// </summary>
        int Options
        {
            get;
            set;
        }
        #endregion public properties

        #region public methods
        IEnumerator getUDFChoices();
        #endregion public methods
    }
}
