/*
 * Holds the inputs of an alignment analysis request: a text base id, the source and target
 * language ids, and a list of criterion tags. The tags can be assigned as a list through the
 * property, or parsed from a single pipe-delimited string with setAlignmentAnalysisCriteriaTags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    [Guid("838B8011-9760-4391-94C2-B7C0F1A5D9C4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AlignmentAnalysisParams : IAlignmentAnalysisParams
    {
        private IList<String> mAlignmentAnalysisCriteria;

        public AlignmentAnalysisParams()
        {
            mAlignmentAnalysisCriteria = new List<string>();
        }

        [DataMember]
        public int textBaseId { get; set; }

        [DataMember]
        public int SourceLanguageId { get; set; }

        [DataMember]
        public int TargetLanguageId { get; set; }

        /// <summary>
        /// Clears the current tags and adds each piece of value split on '|'. For example, "a|b"
        /// gives the two tags "a" and "b". Empty pieces are kept, so "a||b" gives three tags.
        /// </summary>
        public void setAlignmentAnalysisCriteriaTags(string value)
        {
            mAlignmentAnalysisCriteria.Clear();

            var tags = value.Split(new Char[] { '|' });
    
            foreach (string tag in tags)
            {
                mAlignmentAnalysisCriteria.Add(tag);
            }

        }

        [DataMember]
        public IList<String> AlignmentAnalysisCriteria
        {
            get { return mAlignmentAnalysisCriteria; }
            // Assigning a list replaces the field, so a later call to
            // setAlignmentAnalysisCriteriaTags clears and refills that assigned list.
            set { mAlignmentAnalysisCriteria = value; }
        }
    }
}
