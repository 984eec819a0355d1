/*
 * A serializable description of a language within a text base: a numeric language code, an ISO
 * code string, an empty flag, and counts of words, word classes, sentences and collocations. Each
 * numeric or flag property is a plain wrapper over its private field, while LangIsoCode is an
 * auto-property. In the debugger, an instance shows as its ISO code and numeric code.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    /// <summary>
    /// The fixed Guid together with ClassInterfaceType.None means COM callers reach this class
    /// through the interfaces it implements, not through a generated class interface.
    /// </summary>
    [DataContract]
    [Guid("A27A6BE2-BBA1-4a5c-8AA8-52B67B466F07")]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("Iso = {LangIsoCode} Code = {LangCode}")]
    public class Language : ILanguage
    {
        private int mLangCode;
        /// <summary>
        /// IsEmpty is false until it is set. The class does not work it out from the counts below.
        /// </summary>
        private bool mIsEmpty;
        private int mWordCount;
        private int mWordClassCount;
        private int mSentenceCount;
        private int mCollocationCount;

        public Language()
        {
        }

        #region ILanguage Members
        [DataMember]
        public int LangCode
        {
            get { return mLangCode; }
            set { mLangCode = value; }
        }

        [DataMember]
        public String LangIsoCode { get; set; }

        [DataMember]
        public bool IsEmpty
        {
            get { return mIsEmpty; }
            set { mIsEmpty = value; }
        }

        [DataMember]
        public int WordCount
        {
            get { return mWordCount; }
            set { mWordCount = value; }
        }

        [DataMember]
        public int WordClassCount
        {
            get { return mWordClassCount; }
            set { mWordClassCount = value; }
        }

        [DataMember]
        public int SentenceCount
        {
            get { return mSentenceCount; }
            set { mSentenceCount = value; }
        }

        [DataMember]
        public int CollocationCount
        {
            get { return mCollocationCount; }
            set { mCollocationCount = value; }
        }
        #endregion
    }
}
