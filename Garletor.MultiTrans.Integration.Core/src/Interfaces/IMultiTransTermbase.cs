/*
 * Pairs a project's termbase settings with a server termbase, the server languages and term
 * groups, plus a name and an IsFullyLoaded flag. Terms is the only member that can be set.
 */
using System.Collections.Generic;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IMultiTransTermbase
    {
        ProjectTermbase ProjectTermbase { get; }
        IServerTermbase ServerTermbase { get; }
        List<IServerLanguage> ServerLanguages { get; }
        List<IServerTermGroup> Terms { get; set; }
        string Name { get; }
        bool IsFullyLoaded { get; }
    }
}
