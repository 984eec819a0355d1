/*
 * Carries a search's query text, its document and the previous query, and can be serialized as a
 * data contract.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.Search
{
    [DataContract]
    [DebuggerDisplay("Query = {Query}")]
    public class SearchContext
    {
        [DataMember]
        public string Query;

        [DataMember]
        public string Document;

        /// <summary>
        /// Empty unless the three-argument constructor sets it. The data contract serializer does
        /// not run field initializers, so a deserialized instance without this member gets null.
        /// </summary>
        [DataMember]
        public string PreviousQuery = String.Empty;

        public SearchContext(string query, string document)
        {
            Query = query;
            Document = document;
        }

        public SearchContext(string query, string document, string previousQuery)
        {
            Query = query;
            Document = document;
            PreviousQuery = previousQuery;
        }
    }
}
