/*
 * Holds the settings for exporting a text base to a TMX file: the file name, the source and target
 * languages each given both as an ISO code and as a TMX language string, a header, and a free-form
 * parameters string. Every property is a plain wrapper over its private field, and all of them
 * start as null.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [DataContract]
    [Guid("84A87248-3F03-4126-8882-C807C479516E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TextBaseTmxExportParams : ITextBaseTmxExportParams
    {
        private String mTmxFileName;
        private String mSourceLangIsoCode;
        private String mSourceTmxLangCode;
        private String mTargetLangIsoCode;
        private String mTargetTmxLangCode;
        private String mTmxHeader;
        private String mParameters;

        public TextBaseTmxExportParams()
        {
        }

        [DataMember]
        public String TmxFileName
        {
            get { return mTmxFileName; }
            set { mTmxFileName = value; }
        }

        [DataMember]
        public String SourceLangIsoCode
        {
            get { return mSourceLangIsoCode; }
            set { mSourceLangIsoCode = value; }
        }

        /// <summary>
        /// The data contract serializes this under the property name SourceTmxLanguage, not the
        /// field name. The same holds for TargetTmxLanguage.
        /// </summary>
        [DataMember]
        public String SourceTmxLanguage
        {
            get { return mSourceTmxLangCode; }
            set { mSourceTmxLangCode = value; }
        }

        [DataMember]
        public String TargetLangIsoCode
        {
            get { return mTargetLangIsoCode; }
            set { mTargetLangIsoCode = value; }
        }

        [DataMember]
        public String TargetTmxLanguage
        {
            get { return mTargetTmxLangCode; }
            set { mTargetTmxLangCode = value; }
        }

        [DataMember]
        public String TmxHeader
        {
            get { return mTmxHeader; }
            set { mTmxHeader = value; }
        }

        [DataMember]
        public String Parameters
        {
            get { return mParameters; }
            set { mParameters = value; }
        }
    }
}
