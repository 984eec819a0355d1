using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.TermBase
{
    /// <summary>
    /// TermBaseField.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("{DisplayName} = {Value}, Level= {Level}, DisplayOrder = {DisplayOrder}")]
    public class TermBaseField
    {
        /// <summary>
        /// Gets or sets id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets level.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets displayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets displayOrder.
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public object Value { get; set; }
    }
}
