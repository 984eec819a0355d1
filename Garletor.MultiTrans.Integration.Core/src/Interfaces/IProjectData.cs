/*
 * Describes a project's terminology data: termbase settings, the termbases built from them with a
 * default for each, and the source and target languages. FilterTermbases turns a list of server
 * termbases into project termbases, and SetProjectLanguages replaces the languages.
 * GetSourceLanguage returns a server language for a given termbase.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IProjectData
    {
        List<ProjectTermbase> ProjectTermbases { get; }
        ProjectTermbase DefaultProjectTermbase { get; }
        List<IMultiTransTermbase> Termbases { get; }
        IMultiTransTermbase DefaultTermbase { get; }

        Language SourceLanguage { get; }
        Language[] TargetLanguages { get; }

        IProjectData Get();
        bool CanRetrieveServerTermbases { get; }

        List<IMultiTransTermbase> FilterTermbases(List<IServerTermbase> allServerTermbases);
        void SetProjectLanguages(Language sourceLanguage, Language[] targetLanguages);
        IServerLanguage GetSourceLanguage(IMultiTransTermbase termbase);
    }
}
