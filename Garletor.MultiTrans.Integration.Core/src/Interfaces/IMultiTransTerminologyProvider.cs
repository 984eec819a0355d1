/*
 * Exposes what a terminology provider works with: project termbase settings, a session connection,
 * a project data cache, a terminology service and a server URI. It also exposes the source
 * language, the target languages and a HasLanguages flag.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IMultiTransTerminologyProvider
    {
        List<ProjectTermbase> ProjectTermbases { get; }
        ISessionConnection Connection { get; }
        IProjectDataCache ProjectDataCache { get; }
        ITerminologyService TerminologyService { get; }
        Uri Uri { get; }
        bool HasLanguages { get; }

        Language SourceLanguage { get; }
        Language[] TargetLanguages { get; }
    }
}
