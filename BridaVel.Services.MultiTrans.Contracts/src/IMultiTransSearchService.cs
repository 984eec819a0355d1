/*
 * Defines the WCF service contract for searching, document processing, segment analysis and
 * term-base browsing. It also defines the request type used to fetch the context around a
 * text-base result. Only the methods marked [OperationContract] are exposed, and the term-base
 * calls take a security token. TextBaseContextRequest can be built from a TextBaseResult by
 * copying its ids and sentence positions and adding a sentence radius.
 */
using BridaVel.BasicTypes.Metadata;
using BridaVel.BasicTypes.Search;
using BridaVel.Services.TextBase.Search.Contracts;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BridaVel.Services.MultiTrans.Contracts
{
    [ServiceContract]
    public interface IMultiTransSearchService
    {
        [OperationContract]
        ParagraphResults search(SearchOptions options, string text, string docName);

        [OperationContract]
        ParagraphResults searchInContext(SearchOptions options, SearchContext context);

        /// <summary>
        /// Both processDocument and getDocumentStatus answer with a DocumentProgress for the given
        /// documentId.
        /// </summary>
        [OperationContract]
        DocumentProgress processDocument(SearchOptions options, string documentId);

        [OperationContract]
        DocumentProgress getDocumentStatus(string documentId);

        [OperationContract]
        ParagraphResults searchTerminology(SearchOptions options, string text);

        /// <summary>
        /// Takes a list of texts and returns a list of ParagraphResults in one call, instead of one
        /// call per text.
        /// </summary>
        [OperationContract]
        List<ParagraphResults> searchTerminologyBatched(SearchOptions options, List<string> texts);

        [OperationContract]
        List<MatchedTerm> searchTerm(SearchOptions options, string text);
            
        [OperationContract]
        ResultContext GetTextBaseResultContext(TextBaseContextRequest request);

        [OperationContract]
        ResultContext GetTeamServerResultContext(TeamServerContextRequest request);

        /// <summary>
        /// Besides the bool result, the reply carries the translation and the termbase and textbase
        /// names through out parameters, which WCF sends back with the response.
        /// </summary>
        [OperationContract]
        bool analyzeSegment(SearchOptions options, string seg, out string transl, out string termbaseName, out string textbaseName);

        [OperationContract]        
        List<AnalyzeSegmentResult> analyzeSegments(SearchOptions options, List<string> segments);

        [OperationContract]
        UDFDefinitions GetTMMetadaData();

        [OperationContract]
        List<ServerTermBase> GetTermBases(string securityToken);

        [OperationContract]
        List<TermBaseLanguage> GetTermBaseLanguages(string securityToken, int termBaseId);

        [OperationContract]
        int GetTermCount(string securityToken, int termBaseId, int termBaseLanguageId);

        /// <summary>
        /// The returned TermPage carries IsLastPage, so a caller paging onward from startTerm can
        /// tell when to stop.
        /// </summary>
        [OperationContract]
        TermPage GetTermPage(string securityToken, int termBaseId, int termBaseLanguageId, string startTerm,
            int pageSize);

        [OperationContract]
        TermGroup GetTermGroup(string securityToken, int termBaseId, int termGroupId);
    }

    /// <summary>
    /// Because the class is a [DataContract], only the [DataMember] properties are serialized.
    /// </summary>
    [DataContract]
    public class TextBaseContextRequest
    {
        public TextBaseContextRequest()
        {
        }

        /// <summary>
        /// SecurityToken is not taken from the result, so a caller using this constructor must set
        /// it separately; DocumentId comes from the result's fileNo.
        /// </summary>
        public TextBaseContextRequest(TextBaseResult result, int sentenceRadius)
        {
            TextBaseId = result.textBaseId;
            DocumentId = result.fileNo;

            SourceLanguageCode = result.SourceLanguageCode;
            SourceSentenceIndex = result.sourceSentenceIndex;
            SourceSentenceCount = result.sourceSentenceCount;

            TargetLanguageCode = result.TargetLanguageCode;
            TargetSentenceIndex = result.targetSentenceIndex;
            TargetSentenceCount = result.targetSentenceCount;

            SentenceRadius = sentenceRadius;
        }

        [DataMember] public string SecurityToken { get; set; }

        [DataMember] public int TextBaseId { get; set; }
        [DataMember] public int DocumentId { get; set; }

        [DataMember] public int SourceLanguageCode { get; set; }

        [DataMember] public int SourceSentenceIndex { get; set; }
        [DataMember] public int SourceSentenceCount { get; set; }

        [DataMember] public int TargetLanguageCode { get; set; }
        [DataMember] public int TargetSentenceIndex { get; set; }

        [DataMember] public int TargetSentenceCount { get; set; }

        [DataMember] public int SentenceRadius { get; set; }
    }

}
