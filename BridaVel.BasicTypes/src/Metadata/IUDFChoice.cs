using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Metadata
{
    /// <summary>
    /// Summary description for UDFChoices.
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
    [Guid("B4DBB4F3-42A9-4c85-8B40-00D971E407E3")]
    public interface IUDFChoice
    {
        #region Properties
        /// <summary>
        /// Identifier of the choice, which a choice-type UDFValue holds in IntValue.
        /// </summary>
        int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier of this choice's parent.
        /// </summary>
        int ParentID
        {
            get;
            set;
        }

        /// <summary>
        /// Whether this choice is a leaf, i.e. has no child choices.
        /// </summary>
        bool IsLeaf
        {
            get;
            set;
        }

        /// <summary>
        /// Display level and sequence order the choices on screen.
        /// </summary>
        int DisplayLevelNo
        {
            get;
            set;
        }

        int DisplaySeqNo
        {
            get;
            set;
        }

        /// <summary>
        /// Whether this choice is flagged as deleted.
        /// </summary>
        bool IsDeleted
        {
            get;
            set;
        }

        string ChoiceValue
        {
            get;
            set;
        }
        #endregion Properties
    }
}
