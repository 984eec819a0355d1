/*
 * Wraps a language ISO code for build parameters. ToString returns the code itself, which is how
 * TextBaseBuilderParams.ToString joins the languages with '|'.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [DataContract]
    [Guid("BE08D934-A6F6-438C-A968-E30325CEFF7F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TextBaseLanguage : ITextBaseLanguage
    {
        private String mIsoCode;

        /// <summary>
        /// The parameterless constructor leaves IsoCode null, so ToString then returns null.
        /// </summary>
        public TextBaseLanguage()
        {}

        public TextBaseLanguage(String isoCode)
        {
            mIsoCode = isoCode;
        }

        #region ILanguage Members
        [DataMember]
        public String IsoCode
        {
            get { return mIsoCode; }
            set { mIsoCode = value; }
        }

        public override string ToString()
        {
            return IsoCode;
        }
        #endregion
    }
}
