/*
 * Collects the outcome of an alignment analysis for one text base and one language pair, as a list
 * of document pair entries. The list starts empty, and callers read it either through the
 * DocumentPairs property or through a non-generic enumerator.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    [Guid("B366D3DD-3905-4684-A0A7-3155DFAA03DA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AlignmentAnalysisResults : IAlignmentAnalysisResults
    {
        private IList<AlignmentAnalysisDocumentPairs> mDocumentPairs;

        public AlignmentAnalysisResults()
        {
            mDocumentPairs = new List<AlignmentAnalysisDocumentPairs>();
        }

        [DataMember]
        public int textBaseId { get; set; }
        
        [DataMember]
        public int SourceLangId { get; set; }
        
        [DataMember]
        public int TargetLangId { get; set; }

        [DataMember]
        public IList<AlignmentAnalysisDocumentPairs> DocumentPairs
        {
            get { return mDocumentPairs; }
            set { mDocumentPairs = value; }
        }

        /// <summary>
        /// Returns a non-generic enumerator over whichever list DocumentPairs currently holds.
        /// Callers that only handle IEnumerator can walk the pairs this way.
        /// </summary>
        public System.Collections.IEnumerator getDocumentPairs()
        {
            return mDocumentPairs.GetEnumerator();
        }
    }
}
