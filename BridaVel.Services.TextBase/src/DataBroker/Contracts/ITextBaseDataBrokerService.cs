using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using BridaVel.BasicTypes.Metadata;
using BridaVel.Utilities.CSharp.Common.WCF;


namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Defines a database service for TextBase applications
	/// </summary>
	[UICultureAwareBehavior]
	[ServiceContract]
	[ComVisible(false)]
	public interface ITextBaseDataBrokerService
	{
		/// <summary>
		/// The ref timestamp and the out flags come back in the reply message. mergeAlignments is
		/// the list form of this call.
		/// </summary>
		[OperationContract]
		[Obsolete("Use mergeAlignments instead.")]
		int addAlignment(int textBaseId, int sourceLang, int targetLang, AlignmentRecord alignment, ref DateTime lastClientUpdate, out bool refreshNeeded, out bool isNewAlign, string userName);
		/// <summary>
		/// Batch form of addAlignment; it uses the same ref timestamp and refreshNeeded pattern for
		/// client synchronisation.
		/// </summary>
		[OperationContract]
		int mergeAlignments(int textBaseId, int sourceLang, int targetLang, IList<AlignmentRecord> alignments, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		/// <summary>
		/// Single-segment form; deleteAlignments takes a list of segment ids within one document.
		/// </summary>
		[OperationContract]
		[Obsolete("Use deleteAlignments instead.")]
		int deleteAlignment(int textBaseId, int sourceLang, int targetLang, int documentId, int segmentId, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		/// <summary>
		/// Removes alignments for several segments of one document in one call. It uses the same
		/// ref and out pattern as the other alignment writes.
		/// </summary>
		[OperationContract]
		int deleteAlignments(int textBaseId, int sourceLang, int targetLang, int documentId, IList<int> segments, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		/// <summary>
		/// Unlike add and delete, this returns no count, but keeps the same ref timestamp and
		/// refreshNeeded reply.
		/// </summary>
		[OperationContract]
		void updateAlignment(int textBaseId, int sourceLang, int targetLang, AlignmentRecord alignment, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		[OperationContract]
		TermGroup generateTranslations(int textBaseId, int sourceLang, int targetLang, int collocationIdxs);
		/// <summary>
		/// Looks up by source segment id within a single document.
		/// </summary>
		[OperationContract]
		int getAlignmentAt(int textBaseId, int sourceLang, int targetLang, int documentId, int srcSegmentId);
		/// <summary>
		/// Sort kind and direction are plain int and bool here, unlike getLexiconPage, which uses
		/// SortType and SortOder.
		/// </summary>
		[OperationContract]
		IList<TermGroup> getCollocationPage(int textBaseId, int lang, int startAt, int pageSize, int sortKind, bool ascending);
		[OperationContract]
		IList<Term> getCollocationTranslations(int textBaseId, int lang, int collocationId);
		/// <summary>
		/// Returns every alignment of one document for the given language pair.
		/// </summary>
		[OperationContract]
		IList<AlignmentRecord> getDocumentAlignments(int textBaseId, int documentId, int sourceLang, int targetLang);
		/// <summary>
		/// Paged by startAt and pageSize.
		/// </summary>
		[OperationContract]
		IList<DocumentRecord> getDocumentListPage(int textBaseId, int sourceLang, int targetLang, int startAt, int pageSize);
		/// <summary>
		/// Declared as object, so any non-primitive value sent here must be a type known to the
		/// serializer, or the call fails.
		/// </summary>
		[OperationContract]
		IList<string> getDocumentNames(int textBaseId, int sourceLang, int targetLang, object documentIds);
		[OperationContract]
		IList<Segment> getDocumentSegmentation(int textBaseId, int sourceLang, int targetLang, int documentId);
		/// <summary>
		/// startSegment and segmentCount select the window; selection lists word ranges to mark
		/// inside it.
		/// </summary>
		[OperationContract]
		DocumentSection getDocumentSection(int textBaseId, int sourceLang, int targetLang, int documentId, int startSegment, int segmentCount, int selectedSegment, IList<WordRange> selection);
		[OperationContract]
		IList<int> getDocumentTuples(int textBaseId);
		[OperationContract]
		CompressedDocument getDocumentText(int textBaseId, int sourceLang, int targetLang, int documentId);
		[OperationContract]
		string getImportedDocumentName(int textBaseId, int sourceLang, int targetLang, int documentId);
		/// <summary>
		/// The only alignment read that takes a user name and access token.
		/// </summary>
		[OperationContract]
		LanguagePair getLanguagePair(string userName, string accessToken, int textBaseId, int sourceLang, int targetLang);
		[OperationContract]
		LanguagePairDocumentMapping getLanguagePairMapping(int textBaseId, int sourceLang, int targetLang);
		/// <summary>
		/// Typed sorting through SortType and SortOder; getCollocationPage is the untyped form.
		/// </summary>
		[OperationContract]
		IList<Term> getLexiconPage(int textBaseId, int lang, int startAt, int pageSize, SortType sortKind, SortOder sortOrder);
		[OperationContract]
		string getOriginalDocumentName(int textBaseId, int sourceLang, int targetLang, int documentId);
		[OperationContract]
		TextBaseHeader getTextBase(string accessToken, int textBaseId, int sourceLang, int targetLang);
		/// <summary>
		/// Same shape as getTextBase, but keyed by memoryId.
		/// </summary>
		[OperationContract]
		TextBaseHeader getTm(string accessToken, int memoryId, int sourceLang, int targetLang);
		[OperationContract]
		List<string> GetUsedLanguages();
		[OperationContract]
		int realignUntilEnd(int textBaseId, int sourceLang, int targetLang, int documentId, int sourceSeg, int targetSeg, int alignMethod, bool specialNumberConversion, string userName);
		[OperationContract]
		void saveTranslations(int textBaseId);
		/// <summary>
		/// Single-segment form of updateAlignmentsAttribute; it uses the same ref and out reply.
		/// </summary>
		[OperationContract]
		int updateAlignmentAttribute(int textBaseId, int sourceLang, int targetLang, int documentId, int segmentId, int attribute, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		/// <summary>
		/// Applies one attribute value to every listed segment of one document.
		/// </summary>
		[OperationContract]
		int updateAlignmentsAttribute(int textBaseId, int sourceLang, int targetLang, int documentId, IList<int> segments, int attribute, ref DateTime lastClientUpdate, out bool refreshNeeded, string userName);
		[OperationContract]
		int updateCollocation(int textBaseId, int lang, TermGroup collocation);
		/// <summary>
		/// Loads the list of all user-visible and system-wide UDF definitions of the text base entities.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <returns> The UDF definitions in acording to the user access rights. </returns>
		[OperationContract]
		IList<UDFDefinition> getUDFDefinitions(int textBaseId);
		/// <summary>
		/// Loads the TextBase scope UDF values for the specified text base for the desired TextBase.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <returns> The corresponding TextBase scope UDF values.</returns>
		[OperationContract]
		IList<UDFValue> getTextBaseUDFValues(int textBaseId);
		/// <summary>
		/// Loads the TextBase scope UDF values for the specified entity in the specified text base for the desired TextBase.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="docId"> Database identifier of the document entity. </param>
		/// <param name="langIso"> The ISO code of the domain. </param>
		/// <returns> The corresponding TextBase scope UDF values.</returns>
		[OperationContract]
		IList<UDFValue> getDocumentUDFValues(int textBaseId, int docId, string langIso);
		/// <summary>
		/// Loads the TextBase scope UDF values for the specified entity in the specified text base for the desired TextBase.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="docId"> Database identifier of the document entity. </param>
		/// <param name="langIso"> The ISO code of the domain. </param>
		/// <param name="segId"> Database identifier of the segment entity. </param>
		/// <returns> The corresponding TextBase scope UDF values.</returns>
		[OperationContract]
		IList<UDFValue> getSegmentUDFValues(int textBaseId, int docId, string langIso, int segId);
		/// <summary>
		/// Loads the textual information about the requested Translation Unit.
		/// Text in the TU body, e.g. Segments, must not be returned here.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="getDocumentMetadata"> If true, document-scope metadata will be returned. Otherwise, it will be omitted. </param>
		/// <param name="sourceLang"> The ISO-639 code of the source language. </param>
		/// <param name="targetLang"> The ISO-639 code of the target language. </param>
		/// <param name="alignmentId"> Database identifier of the desired alignment record. </param>
		/// <param name="sourceSegmentId"> Database identifier of the source segment. </param>
		/// <param name="targetSegmentId"> Database identifier of the target segment  </param>
		/// <returns> The corresponding translation unit. </returns>
		[OperationContract]
		TuMetadata getTuMetadata(int textBaseId, int docId, bool getDocumentMetadata, string sourceLang, string targetLang, int alignmentId, int sourceSegmentId, int targetSegmentId);
		/// <summary>
		/// Loads the alignment scope UDF values for the specified Translation Unit entity in the specified text base for the desired TextBase.
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="docId"> Database identifier of the document entity. </param>
		/// <param name="alignmentId"> Database identifier of the alignment entity. </param>
		/// <returns> The corresponding TextBase scope UDF values. </returns>
		[OperationContract]
		IList<UDFValue> getAlignmentUDFValues(int textBaseId, int docId, int alignmentId);

		/// <summary>
		/// Deletes the specified UDF value in the specified text base for the desired TextBase
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="value"> The value to delete </param>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		[OperationContract]
		void deleteUDFValue(UDFValue value, int textBaseId, string userName);
		/// <summary>
		/// Stores the specified TextBase UDF value in the specified text base for the desired TextBase
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="value"> The value to store</param>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <returns> The value unique identifier </returns>
		[OperationContract]
		int saveTextBaseUDFValue (UDFValue value, int textBaseId, string userName);
		/// <summary>
		/// Stores the specified document UDF value in the specified text base for the desired TextBase
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="value"> The value to store</param>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="docId"> Database identifier of the document entity. </param>
		/// <param name="langIso"> The ISO code of the domain. </param>
		/// <returns> The value unique identifier </returns>
		[OperationContract]
		int saveDocumentUDFValue(UDFValue value, int textBaseId, int docId, string langIso, string userName);
		/// <summary>
		/// Stores the specified segment UDF value in the specified text base for the desired TextBase
		/// Throws an FaultException if some error encountered.
		/// </summary>
		/// <param name="value"> The value to store</param>
		/// <param name="textBaseId"> Database identifier of the desired text base. </param>
		/// <param name="docId"> Database identifier of the document entity. </param>
		/// <param name="langIso"> The ISO code of the domain. </param>
		/// <param name="segId"> Database identifier of the segment entity. </param>
		/// <returns> The value unique identifier </returns>
		[OperationContract]
		int saveSegmentUDFValue(UDFValue value, int textBaseId, int docId, string langIso, int segId, string userName);
		/// <summary>
		/// Alignment-scope counterpart of saveSegmentUDFValue, keyed by alignmentId instead of
		/// language and segment.
		/// </summary>
		[OperationContract]		
		int saveAlignmentUDFValue(UDFValue value, int textBaseId, int docId, int alignmentId, string userName);
		/// <summary>
		/// This function tries to find a stored interrupted tmx export job.
		/// If one is found for the exact args as the given arg, the interrupted tmx export job is returned.
		/// </summary>
		[OperationContract]
		string initiateExportToTmx(
				string tmxFileName,
				int textBaseId, int sourceLangId, string sourceTmxLangCode, int targetLangId, string targetLangTmxCode, string tmxHeader,
				string parameters);
		/// <summary>
		/// Will release any resources which were allocated to manage a interrupted iterrupted tmx export job.
		/// </summary>
		/// <param name="token">job token </param>
		[OperationContract]
		void releaseExportToTmxToken(string token);
		/// <summary>
		/// This function will create a new job to export a textbase to tmx, allocate associated 
		/// server ressources and return a job id.
		/// Stateful: There must be a call to closeTmxExportJob to release all allocated ressources when 
		/// all calls to this function are done.
		/// Note that the SQL server must have write right for the ouput directory, which should generally be true if the
		/// output directory is a shared directory.
		/// </summary>
		/// <param name="tmxFileName">output file name. The file will be witten by the SQL server in the shared directory SharedTmxExportDir=$(SQLShareDir)\tmx</param>
		/// <returns>job id to be used in getTmxExportJobStatus to track progress</returns>
		[OperationContract]
		string createTmxExportJob(
				string tmxFileName,
				int textBaseId, int sourceLangId, string sourceTmxLangCode, int targetLangId, string targetLangTmxCode, string tmxHeader,
				string parameters);
		/// <summary>
		/// Returns the progress of a job which has been allocated by a call to createTmxExportJob.
		/// </summary>
		/// <param name="errorCode">0 on succes</param>
		/// <param name="jobId">the job id</param>
		[OperationContract]
		bool getTmxExportJobStatus(out int errorCode, string jobId);
		/// <summary>
		/// Release all allocated ressources for the job jobId (which has been allocated by a call to createTmxExportJob).
		/// </summary>
		[OperationContract]
		void closeTmxExportJob(string jobId);
		/// <summary>
		/// The available criteria depend on the language passed as iso.
		/// </summary>
		[OperationContract]
		IList<string> getAlignmentAnalysisCriteria( string iso );
		/// <summary>
		/// The same iso as getAlignmentAnalysisCriteria; criteria are chosen through the params
		/// object.
		/// </summary>
		[OperationContract]
		AlignmentAnalysisResults performAlignmentAnalysis( string iso, AlignmentAnalysisParams alignmentAnalysisParams );
	}
}
