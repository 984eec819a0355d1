/*
 * WCF search contract: every operation takes SearchParameters and returns matched terms,
 * subsegments or spelling suggestions. ComVisible(false) hides it from COM.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BridaVel.Services.TextBase.Search.Contracts;
using System.Runtime.InteropServices;


namespace BridaVel.Services.TextBase.Search.Contracts
{
    [ServiceContract, ComVisible(false)]
    public interface ITextBaseSearchService
    {
        [OperationContract]
        IList<MatchedTerm> searchTerm(SearchParameters parameters, String term);

        [OperationContract]
        IList<Subsegment> searchSubsegments(SearchParameters parameters, String segment);

        [OperationContract]
        IList<String> spellCheckQuery(SearchParameters parameters, String term);
    }
}
