using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    ///<summary>
    /// Class containing aggregated document + segment counts:
    /// a small subset of the IndexingSummary returned by addDocument() in ITextBase.
    /// 
    /// Users should only need a small subset of the stats returned when querying
    /// an index.  Though all data is stored in the metadata layer, they currently
    /// fetch it from the data server using this data contract.
    /// </summary>
    [Guid("17E9A7E0-D664-414D-A12B-DFE373F26F95"), 
    ClassInterface(ClassInterfaceType.None),
    DataContract,
    Serializable]
    public class IndexedLanguageStatistics : ICloneable, IIndexedLanguageStatistics
    {             
        private int mDocCount;
        private int mSegmentCount;
        private int mWordCount;
        private int mWordClassCount;
        private string mIsoCode;

        public IndexedLanguageStatistics() { }

        public IndexedLanguageStatistics(string isoCode, int docCount, int segmentCount, int wordCount, int wordClassCount)
        {           
            mIsoCode = isoCode;
            mDocCount = docCount;            
            mSegmentCount = segmentCount;
            mWordCount = wordCount;
            mWordClassCount = wordClassCount;
        }

        #region ICloneable Members

        /// <summary>
        /// A shallow copy is complete here, because all fields are ints or an immutable string.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion ICloneable Members
        
        [DataMember]
        public int DocCount
        {
            get { return mDocCount; }
            set { mDocCount = value; }
        }
        
        [DataMember]
        public int SegmentCount
        {
            get { return mSegmentCount; }
            set { mSegmentCount = value; }
        }

        [DataMember]
        public int WordCount
        {
            get { return mWordCount; }
            set { mWordCount = value; }
        }

        [DataMember]
        public int WordClassCount
        {
            get { return mWordClassCount;  }
            set { mWordClassCount = value; }
        }

        [DataMember]
        public string IsoCode
        {
            get { return mIsoCode; }
            set { mIsoCode = value; }
        }
    }
}
