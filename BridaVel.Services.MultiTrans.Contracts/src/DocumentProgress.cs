/*
 * Carries a document's processing progress as a WCF data contract, keyed by the id given at
 * construction, with Clone returning a snapshot copy.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.MultiTrans.Contracts
{
    [DataContract]
    public class DocumentProgress
    {
        /// <summary>
        /// Assigned only by the constructor, though DataContractSerializer can still fill it
        /// through the private setter.
        /// </summary>
        [DataMember]
        public string documentId { get; private set; }

        public DocumentProgress(string id)
        {
            this.documentId = id;
        }

        [DataMember]
        public int ProcessedWords { get; set; }

        [DataMember]
        public int ProcessedParagraphs { get; set; }

        [DataMember]
        public float PercentageCompleted { get; set; }

        [DataMember]
        public string OutputFileId { get; set; }

        [DataMember]
        public bool Completed { get; set; }

        [DataMember]
        public bool Cancelled { get; set; }

        public DocumentProgress Clone()
        {
            // Copies under lock(this), and every field is a value type or string, so the copy
            // shares nothing mutable.
            lock (this)
                return (DocumentProgress)this.MemberwiseClone();
        }
    }
}
