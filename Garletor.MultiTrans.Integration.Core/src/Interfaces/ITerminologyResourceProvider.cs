/*
 * Looks up the display name for a termbase id among the project termbase settings it is given.
 */
using System.Collections.Generic;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ITerminologyResourceProvider
    {
        string GetTermbaseDisplayName(List<ProjectTermbase> projectTermbases, string termbaseId);
    }
}
