/*
 * Declares the empty ribbon group placed on the host's Home tab; both package actions name it in
 * their ActionLayout attributes so they appear inside it.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.MultiTrans.Integration.RibbonGroups
{
    [RibbonGroup("MultiTransPackageGroup")]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]
    public class MultiTransPackageGroup : AbstractRibbonGroup
    {
    }
}
