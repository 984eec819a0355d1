/*
 * Resolves the display name of a project termbase and makes sure it always carries the
 * "MultiTrans-" prefix.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Services
{
    public class TerminologyResourceProvider : ITerminologyResourceProvider
    {
        public string GetTermbaseDisplayName(List<ProjectTermbase> projectTermbases, string termbaseId)
        {
            // If no termbase id matches, the first termbase is used instead, so an empty list
            // throws ArgumentOutOfRangeException. A null element is handled by termbase?.Name.
            var termbase = projectTermbases.FirstOrDefault(tb => tb.Id.ToString() == termbaseId) ?? projectTermbases[0];
            return GetTermbaseDisplayName(termbase?.Name);
        }

        public static string GetTermbaseDisplayName(string termbaseName)
        {
            if (string.IsNullOrEmpty(termbaseName))
            {
                return "MultiTrans-";
            }

            // For example, "Legal" becomes "MultiTrans-Legal" and "MultiTrans-Legal" is returned
            // unchanged. A null or empty name yields the bare prefix.
            return !termbaseName.StartsWith("MultiTrans-") ? "MultiTrans-" + termbaseName : termbaseName;
        }
    }
}
