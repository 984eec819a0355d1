using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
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
    [Serializable]
    [DataContract]
    [ClassInterface(ClassInterfaceType.None)]
    public class UDFDefinitions
    {
        #region fields
        /// <summary>
        /// Defines the map of definitions indexed by their ID.
        /// </summary>
        [DataMember(Name = "defs")]
        private Dictionary<int, UDFDefinition> mDefinitionMap;
        #endregion fields
    
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UDFDefinitions"/> class.
        /// </summary>
        /// <param name="definitions">The definitions.</param>
        public UDFDefinitions(IEnumerable<UDFDefinition> definitions)
        {
            // The map is keyed by ID. With duplicate IDs, the later definition replaces the
            // earlier one without an error.
            mDefinitionMap = new Dictionary<int, UDFDefinition>();
            foreach (var def in definitions)
            {
                mDefinitionMap[def.ID] = def;
            }
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Gets the definition.
        /// </summary>
        /// <param name="id">The id.</param>
        public UDFDefinition GetDefinition(int id)
        {
            // Returns null for an unknown ID instead of throwing.
            UDFDefinition definition = null;

            return mDefinitionMap.TryGetValue(id, out definition) ? definition : null;
        }

        /// <summary>
        /// Gets the definitions.
        /// </summary>
        /// <returns>The definitions</returns>
        public IEnumerable<UDFDefinition> GetDefinitions()
        {
            // This is a live view of the map values, in no guaranteed order.
            return mDefinitionMap.Values;
        }
        #endregion
    }
}
