/*
 * Groups the FileDescriptors that together make up one text base entry, along with a status, an
 * alignment method number and free-form name/value metadata. The metadata is kept both as a
 * MetadataField list and as an XML string. Reading MetadataXml builds the XML from the list when
 * no string is cached. Replacing the list clears the cached string, so the next read rebuilds it.
 */
using System;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// Class to respresent a group of files (by FileDescriptor) that
    /// together constitute a text base.
    /// 
    /// For example, a text base may be composed of the following three
    /// FileDescriptors:
    ///     <ul>
    ///     <li>{iso=en_US, path=c:\english.txt},</li>
    ///     <li>{iso=fr_FR, path=c:\french.txt},</li>
    ///     <li>{iso=de_DE, path=c:\german.txt}.</li>
    ///     </ul>
    /// </summary>
    [Guid("15C4984E-0B8B-43C5-9580-C71ADEBB99BA"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class FileTuple : IFileTuple
    {                                        
        #region Private Members
        private int mTupleId;
        private FileTupleStatus mStatus;
        private int mAlignmentMethod;
        private List<FileDescriptor> mFiles;
        private List<MetadataField> mMetadata;
        private String mMetaDataXml;
        #endregion

        public FileTuple()
        {
            mFiles = new List<FileDescriptor>();
        }

        /// <summary>
        /// Keeps the caller's list object rather than a copy, so later changes to that list show in
        /// FileDescriptors.
        /// </summary>
        public FileTuple(List<FileDescriptor> files)
        {
            mFiles          = files;
            mAlignmentMethod  = 0;
            mStatus         = FileTupleStatus.None;
        }
        
        /// <summary>
        /// Not a data member, so DataContract serialization does not carry it.
        /// </summary>
        public int TupleId
        {
            get { return mTupleId; }
            set { mTupleId = value; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [DataMember]
        public FileTupleStatus Status
        {
            get { return getStatus();  }
            set { setStatus(value);    }
        }        

        /// <summary>
        /// Gets or sets the alignment method.
        /// </summary>
        [DataMember]        
        public int AlignmentMethod
        {
            get { return mAlignmentMethod;  }
            set { mAlignmentMethod = value; }
        }     

        [DataMember]
        public List<FileDescriptor> FileDescriptors                         
        {
            get          { return mFiles;  }
            set          { mFiles = value; }
        }

        /// <summary>
        /// The argument is cast to the concrete FileDescriptor, so any other IFileDescriptor
        /// implementation throws InvalidCastException.
        /// </summary>
        public void addFileDescriptor(IFileDescriptor fileDescriptor)       
        {  
            mFiles.Add((FileDescriptor)fileDescriptor);
        }

        private FileTupleStatus getStatus() { return mStatus; }

        private void setStatus(FileTupleStatus tupleStatus)
        {  }
        
        [DataMember]
        public List<MetadataField> Metadata
        {
            // Creates the list on first read, so callers can add fields without a null check.
            get
            {
                if (mMetadata == null) { mMetadata = new List<MetadataField>(); }
                return mMetadata;
            }
            set { mMetadata = value; mMetaDataXml = String.Empty; }
        }
        
        [DataMember]
        public string MetadataXml
        {
            get
            {
                // The XML is built only when no string is cached and the list holds at least one
                // field. Otherwise the cached value, which may be null, is returned unchanged. One
                // field with name lang and value en gives a metadata root holding one field
                // element with name and value children.
                if (String.IsNullOrEmpty(mMetaDataXml) && mMetadata != null && mMetadata.Count > 0)
                {
                    XElement metadataRoot = new XElement("metadata");
                    foreach (MetadataField field in this.Metadata)
                    {
                        XElement fieldElement = new XElement("field");
                        fieldElement.Add(new XElement("name", field.name));
                        fieldElement.Add(new XElement("value", field.value));

                        metadataRoot.Add(fieldElement);
                    }
                    mMetaDataXml = metadataRoot.ToString();
                }
                    
                return mMetaDataXml;
            }
            // A string set here is returned as given and is not parsed back into Metadata.
            set { mMetaDataXml = value; }
        }                
    }
}
