/*
 * A serializable record for one document pair in an alignment analysis result, holding the pair's
 * document id, its source and target names, the criterion it was checked against and a message.
 * The fixed Guid lets COM clients reach it through the interface it implements.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    [Guid("98E03FB8-D2BB-4B7A-A4A7-72A9C70CEEAC")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AlignmentAnalysisDocumentPairs : IAlignmentAnalysisDocumentPairs
    {
        [DataMember]
        public int DocId { get; set; }
        
        [DataMember]
        public string SourceDocName { get; set; }
        
        [DataMember]
        public string TargetDocName { get; set; }
        
        [DataMember]
        public string AlignmentAnalysisCriterionTag { get; set; }
        
        [DataMember]
        public string AlignmentAnalysisCriterionName { get; set; }
        
        [DataMember]
        public string Message { get; set; }
    }
}
