/*
 * Declares the WCF contracts of the text base manager. ITextBaseService is the user-facing
 * contract: it adds, renames, locates and lists text bases, reads their languages and online
 * state, and sets logger parameters. ITextBaseServiceAdmin inherits it, so an endpoint bound to
 * the admin contract exposes every base operation plus the folder, status, user-defined field,
 * directory server and model operations. Only operations that carry FaultContract attributes can
 * send the named typed faults to clients; failures in the others reach clients as untyped faults.
 * TextBaseFolderType is a data-contract enum with three values.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using BridaVel.Utilities.CSharp.Common;
using BridaVel.Services.Faults;
using BridaVel.Services.Licensing;
using BridaVel.Services.Data;
using BridaVel.BasicTypes;
using BridaVel.BasicTypes.Metadata;
using BridaVel.Services.TextBase.DataBroker.Contracts;

namespace BridaVel.Services.TextBase.Manager.Contracts
{
    [ServiceContract]
    public interface ITextBaseService
    {
        /// <summary>
        /// The declared faults let a WCF client catch FaultException of ApplicationFault or of
        /// LicensingFault from this call, instead of a generic fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ApplicationFault))]
        [FaultContract(typeof(LicensingFault))]
        int addTextBase(string folderPath, string physicalPath, bool putOnline, string windowsUserId, String userId);

        [OperationContract]
        void removeTextBase(string textBasePath);

        [OperationContract]
        void renameTextBase(int textBaseId, string newTextBaseName);

        [OperationContract]
        int getTextBaseId(string textBasePath);

        [OperationContract]
        string getTextBasePath(int textBaseId);

        [OperationContract]
        string getTextBaseTreeXml(String userName, String sessionToken, String windowsUserId);

        [OperationContract]
        string getTextBaseTreeOnlyXml(String userName, String sessionToken, String windowsUserId);

        /// <summary>
        /// Returns the tree as a TextBaseFolder object, while getTextBaseTreeXml returns a string.
        /// Only this object form declares licensing and database faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LicensingFault))]
        [FaultContract(typeof(DatabaseFault))]
        TextBaseFolder getTextBaseTree(String userName, String sessionToken, String windowsUserId);

        [OperationContract]
        TextBaseFolder getTextBaseTreeOnly(String userName, String sessionToken, String windowsUserId);

        [OperationContract]
        IList<Language> getTextBaseLanguages(int textBaseId);

        [OperationContract]
        IList<String> getTmLanguages();

        [OperationContract]
        bool isTextBaseOnline(int textBaseId);

        [OperationContract]
        void setLoggerParameters(SourceLevels logLevel, string traceFile, SourceLevels traceLevel);
    
        /// <summary>
        /// WCF sends out parameters back in the reply message, so a client gets all three values
        /// from this one call.
        /// </summary>
        [OperationContract]
        void getLoggerParameters(out SourceLevels logLevel, out string traceFile, out SourceLevels traceLevel);

        [OperationContract]
        void unloadUserTextBases(string windowsUserId);
    }

    [ServiceContract]
    public interface ITextBaseServiceAdmin : ITextBaseService
    {
        [OperationContract]
        void moveTextBase(int textBaseId, int folderId);

        [OperationContract]
        [FaultContract(typeof(LicensingFault))]
        [FaultContract(typeof(TextBaseNotFoundFault))]
        void setTextBaseStatus(int textBaseId, bool online);

        [OperationContract]
        string getTextBasePhysicalPath(int textBaseId);

        [OperationContract]
        int createFolder(string parentFolderPath, string folderName);

        [OperationContract]
        void removeFolder(string folderPath);

        [OperationContract]
        void moveFolder(int folderId, int parentFolderId);

        [OperationContract]
        void setFolderStatus(int folderId, bool online);

        [OperationContract]
        bool renameFolder(int folderId, string newName);

        /// <summary>
        /// Unlike the user tree operations, this takes no user name, session token or Windows user
        /// id, and it returns a string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LicensingFault))]
        [FaultContract(typeof(DatabaseFault))]
        string getTextBaseTreeAdmin();

        [OperationContract]
        [FaultContract(typeof(LicensingFault))]
        void loadTextBases();

        [OperationContract]
        void unloadTextBases();

        [OperationContract]
        IList<UDFDefinition> loadUDFDefinitions(string TextBaseID);

        [OperationContract]
        int saveUDFDefinitions(string TextBaseID, IList<UDFDefinition> udfDefinitions);

        [OperationContract]
        void setDirectoryServer(string serverName, int baseID);

        [OperationContract]
        string getVersion();

        [OperationContract]
        int execute(string modelName, string textBases, string langPairs);

        [OperationContract]
        string getAvailableModels();

        [OperationContract]
        string getModelParams(string modelName);
    }

    /// <summary>
    /// Each value is marked EnumMember. For a DataContract enum, DataContractSerializer sends only
    /// marked members, so a value added without the attribute cannot be serialized.
    /// </summary>
    [DataContract]
    public enum TextBaseFolderType
    {
        [EnumMember]
        FOLDER,
        [EnumMember]
        DOCUMENT,
        [EnumMember]
        TRANSLATION_MEMORY
    }
}
