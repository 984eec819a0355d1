/*
 * Maps a metadata field name at a given level to a Multitrans name and numeric id, and is exposed
 * to COM and as a data contract. ToString renders all four fields.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// Class respresenting a field mapping.
    /// </summary>
    [Guid("14AC7B33-BF17-46C0-A867-6FB418B82460"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class MetadataMapping : IMetadataMapping
    {	        

        #region "private methods and variables"
        private int mLevel;
        private String mName;
        private String mMultitransName;
        private int mMultitransId;
        #endregion

        public MetadataMapping() { }

        [DataMember]
        public int Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        [DataMember]
        public String Name
        {
            get { return mName;    }
            set { mName = value;   }
        }

        [DataMember]
        public String MultitransName
        {
            get { return mMultitransName;  }
            set { mMultitransName = value; }
        }

        [DataMember]
        public int MultitransId
        {
            get { return mMultitransId;	 }
            set { mMultitransId = value; }
        }

        /// <summary>
        /// Produces, for example, Name="Author" MultiTransName="Creator" Id="7" Level="1". A null
        /// Name or MultitransName prints as empty text between the quotes.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name=\"{0}\" MultiTransName=\"{1}\" Id=\"{2}\" Level=\"{3}\"",
                Name, MultitransName, MultitransId, Level);
        }
    }    
}
