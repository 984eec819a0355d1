using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Metadata
{
    /// <summary>
    /// Summary description for IUDFvalue.
    /// </summary>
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
    [Guid("4F1A0560-A2F4-4617-9130-EDF04A8F5A80")]
    public interface IUDFValue
    {
        #region public properties
        /// <summary>
        /// Links the value to its definition's ID.
        /// </summary>
        int UDFDefinitionID
        {
            get;
            set;
        }

        int UDFValueID
        {
            get;
            set;
        }

        /// <summary>
        /// Only one of TextValue, IntValue or DateValue is expected to carry the value, according
        /// to the definition's type.
        /// </summary>
        string TextValue
        {
            get;
            set;
        }

        int IntValue
        {
            get;
            set;
        }

        DateTime DateValue
        {
            get;
            set;
        }
        #endregion public properties
    }
}
