/*
 * Wraps the single CarriageReturnUsage setting used for indexing as a COM-visible data contract.
 * The parameterless constructor leaves the setting at the enum's default value.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [Guid("F1A56588-282A-4F12-B7C2-1C69195CE47B"), 
    ClassInterface(ClassInterfaceType.None),    
    DataContract]
    public class IndexingOptions : IIndexingOptions
    {               
        private CarriageReturnUsage mCarriageReturnUsage;

        public IndexingOptions() { }

        public IndexingOptions(CarriageReturnUsage carReturnUsage)
        {
            mCarriageReturnUsage = carReturnUsage;
        }

        [DataMember]
        public CarriageReturnUsage CarriageReturnUsage
        {
            get { return mCarriageReturnUsage; }
            set { mCarriageReturnUsage = value; }
        }
    }    
}
