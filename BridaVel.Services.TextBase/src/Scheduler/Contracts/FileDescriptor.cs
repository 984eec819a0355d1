/*
 * Describes one source document for a text base: its ISO language code, original and converted
 * paths, import code, a format tag, error details and a server-assigned document id. The format
 * tag can be unilingual, TMX, XLIFF or TTX. It is the single state behind the IsTmx, IsTtx and
 * IsXliff flags, which can switch it on but never clear it. Every constructor first resets all
 * fields through init, then either infers the format from the path suffix or applies the caller's
 * flags. Clone rebuilds a copy through a constructor and then copies the remaining fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// Class respresenting a file containing a document.
    /// </summary>
    [Guid("8350F024-5032-418E-97AA-88F4483787F8"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class FileDescriptor : IFileDescriptor, ICloneable
    {
        /// <summary>
        /// Types of FileDescriptor
        /// </summary>
        
        public enum FILE_DESCRIPTOR_TYPE { UNILINGUAL, TMX, XLIFF, TTX };

        #region Private Members
        private string mIsoCode;
        private string mPath;
        private string mConvertedPath;
        private string mImportCode;
        private FILE_DESCRIPTOR_TYPE mType;
        private string mErrorDetails;
        /// <summary>
        /// UInt32.MaxValue marks a document id the server has not assigned yet; isDocumentIdDefined
        /// tests for it.
        /// </summary>
        private uint mDocumentId = UInt32.MaxValue;

        // Define the list of file types which are considered multilingual
        static private List<FILE_DESCRIPTOR_TYPE> MULTILINGUAL_TYPES = new List<FILE_DESCRIPTOR_TYPE>() { FILE_DESCRIPTOR_TYPE.XLIFF, 
            FILE_DESCRIPTOR_TYPE.TMX, FILE_DESCRIPTOR_TYPE.TTX };        
        #endregion

        public FileDescriptor()                                                          
        { init(); }        

        /// <summary>
        /// A null or empty path leaves Path empty and the type UNILINGUAL. Otherwise the type comes
        /// from the path suffix.
        /// </summary>
        public FileDescriptor(string isoCode, string path)                              
        {
            init();

            mIsoCode    = isoCode;
            if (!String.IsNullOrEmpty(path)) 
            {
                mPath = path;
                mType = DetermineType(path);
            }
        }

        /// <summary>
        /// No type is inferred from the path here. The flags are applied TMX first and XLIFF
        /// second, so when both are true the result is XLIFF. When both are false the type stays
        /// UNILINGUAL from init, and TTX cannot be chosen through these arguments.
        /// </summary>
        public FileDescriptor(string isoCode, string path, string importCode,
            bool xliff, bool tmx)                                                        
        {
            init();

            mIsoCode    = isoCode;
            mPath       = path;
            mImportCode = importCode;            
            IsTmx = tmx;
            IsXliff = xliff;
        }

        public FileDescriptor(string isoCode, string path, string importCode,
            bool xliff, bool tmx, string convertedPath)
        {
            init();

            mIsoCode = isoCode;
            mPath = path;
            mImportCode = importCode;
            mConvertedPath = convertedPath;
            IsTmx = tmx;
            IsXliff = xliff;
        }

        /// <summary>
        /// The copy is rebuilt through the six-argument constructor and the type is then copied
        /// across, so a TTX descriptor keeps its type.
        /// </summary>
        public object Clone()
        {
            FileDescriptor clone = new FileDescriptor(mIsoCode, mPath, 
                mImportCode, IsXliff, IsTmx, mConvertedPath);
            clone.Type = Type;
            clone.DocumentId = DocumentId;
            clone.ErrorDetails = ErrorDetails;

            return clone;
        }
        
        /// <summary>
        /// Runs first in every constructor, so no string field is left null and the type and id
        /// start from known values before the caller's arguments are applied.
        /// </summary>
        private void init()
        {   mIsoCode        = "";
            mPath           = "";
            mImportCode     = "";
            mErrorDetails   = "";
            mConvertedPath  = "";
            Type = FILE_DESCRIPTOR_TYPE.UNILINGUAL;
            mDocumentId = UInt32.MaxValue;
        }

        /// <summary>
        /// Runs a case-insensitive suffix test on the whole path string, trying xliff, tmx and ttx
        /// in that order. For example, c:\docs\memory.TMX gives TMX, and c:\docs\notes.txt falls
        /// through to UNILINGUAL.
        /// </summary>
        private FILE_DESCRIPTOR_TYPE DetermineType(string pathname)
        {
            FILE_DESCRIPTOR_TYPE ret = FILE_DESCRIPTOR_TYPE.UNILINGUAL;
            string ext = System.IO.Path.GetExtension(pathname);

            if ( pathname.EndsWith("xliff", StringComparison.CurrentCultureIgnoreCase) )
                ret = FILE_DESCRIPTOR_TYPE.XLIFF;
            else if ( pathname.EndsWith("tmx", StringComparison.CurrentCultureIgnoreCase) )
                ret = FILE_DESCRIPTOR_TYPE.TMX;
            else if (pathname.EndsWith("ttx", StringComparison.CurrentCultureIgnoreCase))
                ret = FILE_DESCRIPTOR_TYPE.TTX;
            
            return ret;
        }

        [DataMember]
        public string IsoCode
        {
            get { return mIsoCode; }
            set { mIsoCode = value; }
        }

        [DataMember]
        public string Path
        {
            get { return mPath; }
            set { mPath = value; }
        }

        /// <summary>
        /// Not a data member, so DataContract serialization does not carry it; Clone copies it.
        /// </summary>
        public string ConvertedPath
        {
            get { return mConvertedPath; }
            set { mConvertedPath = value; }
        }

        [DataMember]
        public string ImportCode
        {
            get { return mImportCode; }
            set { mImportCode = value; }
        }
                
        [DataMember]
        public FILE_DESCRIPTOR_TYPE Type
        {
            get { return mType; }
            set { mType = value; }
        }
        
        /// <summary>
        /// Reads true only while the type is TMX. Setting false does nothing, so to return to
        /// UNILINGUAL you must assign Type directly.
        /// </summary>
        [DataMember]
        public bool IsTmx
        {
            get { return Type == FILE_DESCRIPTOR_TYPE.TMX;  }
            set { if (value) Type = FILE_DESCRIPTOR_TYPE.TMX; }
        }

        [DataMember]
        public bool IsTtx
        {
            get { return Type == FILE_DESCRIPTOR_TYPE.TTX; }
            set { if (value) Type = FILE_DESCRIPTOR_TYPE.TTX; }
        }
        
        [DataMember]
        public bool IsXliff
        {
            get { return Type == FILE_DESCRIPTOR_TYPE.XLIFF; }
            set { if (value) Type = FILE_DESCRIPTOR_TYPE.XLIFF; }
        }                
        
        [DataMember]
        public string ErrorDetails
        {
            get { return mErrorDetails; }
            set { mErrorDetails = value; }
        }
        /// <summary>
        /// TextBaseServer-defined unique ID for the given Document
        /// </summary>
        public uint DocumentId
        {
            get { return mDocumentId; }
            set { mDocumentId = value; }
        }

        /// <summary>
        /// True for XLIFF, TMX and TTX, which is every type except UNILINGUAL.
        /// </summary>
        public bool IsMultilingualType()
        {
            return MULTILINGUAL_TYPES.Contains(mType); 
        }

        public bool isDocumentIdDefined()
        {
            return ! (mDocumentId == UInt32.MaxValue);
        }

        /// <summary>
        /// Produces, for example, Iso="fr_FR" Path="c:\french.txt"; all other fields are left out.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Iso=\"{0}\" Path=\"{1}\"", IsoCode, Path);
        }
    }
}
