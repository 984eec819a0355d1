/*
 * Reads project termbase settings from a URI, and writes one termbase's settings into a URI built
 * from a template.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ITerminologySettingsSerializer
    {

        List<ProjectTermbase> RetrieveSettingFromUri(Uri uri);

        Uri SaveSettingsToUri(Uri uriTemplate,
            ProjectTermbase projectTermbase);

    }
}
