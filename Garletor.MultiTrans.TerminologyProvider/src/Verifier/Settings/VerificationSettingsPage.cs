/*
 * Settings page that binds the verification settings group to a VerifcationSettings control.
 * GetControl must run first: it loads the settings group from the page's bundle, starts an edit on
 * it, finds the current or first selected project and creates the control. OnActivate and
 * ResetToDefaults copy settings into the control, and Save copies control values back. AfterSave
 * ends the edit and pushes the bundle to the project, while Cancel undoes the edit.
 */
using System;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using System.Linq;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;
using Garletor.Core.Settings;
using Garletor.Verification.Api;
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Settings
{
    [GlobalVerifierSettingsPageAttribute(
        Id = "MultiTransVerifierSettingsId",
        Name = "VerificationSettings_Name",
        Description = "VerificationSettings_Description",
        HelpTopic = "")]
  
    public class VerificationSettingsPage : AbstractSettingsPage
    {
        private IProject _project;
        private VerifcationSettings _control;
        private MultiTransVerificationSettings _controlSettings;
        
        public override object GetControl()
        {
            // BeginEdit is called each time GetControl runs; it is ended by AfterSave or undone by
            // Cancel.
            _controlSettings = ((ISettingsBundle) DataSource).GetSettingsGroup<MultiTransVerificationSettings>();
            _controlSettings.BeginEdit();
            
            var projectsController = GarletorTradosStudio.Application.GetController<ProjectsController>();
            // Null when no project is current or selected; ApplySettings and AfterSave use
            // null-conditional calls for that case.
            _project = projectsController.CurrentProject ?? projectsController.SelectedProjects.FirstOrDefault();
            
            // The control is created on the first call and reused on later ones.
            return _control ?? (_control = new VerifcationSettings());
        }

        public override void OnActivate()
        {
            ApplySettings();
        }

        public override void ResetToDefaults()
        {
            _controlSettings.Reset();
            ApplySettings();
        }

        private void ApplySettings()
        {
            // Takes the first termbase whose name contains "MultiTrans" in any case; for example,
            // "Client multitrans TB" matches.
            var termbaseConfiguration = _project?.GetTermbaseConfiguration();
            var multiTransTermBase = termbaseConfiguration?.Termbases.FirstOrDefault(
                a => !string.IsNullOrEmpty(a.Name) && a.Name.IndexOf("MultiTrans", StringComparison.InvariantCultureIgnoreCase) >= 0);

            // Shows, for example, "Name (Enabled)", or the none message when no matching termbase
            // or project is found.
            _control.TermbaseName = string.IsNullOrEmpty(multiTransTermBase?.Name) ? PluginResources.Message_none : multiTransTermBase.Name + " (" + (multiTransTermBase.Enabled ? PluginResources.Message_Enabled : PluginResources.Message_Disabled) + ")";
            // Setting values are read here by implicit conversion, while Save writes them through
            // .Value.
            _control.CheckNonUsage = _controlSettings.CheckNonUsage;
            _control.CheckNonUsageSeverity = _controlSettings.CheckNonUsageSeverity;
            _control.CheckForbidden = _controlSettings.CheckForbidden;
            _control.CheckForbiddenSeverity = _controlSettings.CheckForbiddenSeverity;
            _control.ExcludePerfectMatch = _controlSettings.ExcludePerfectMatch;
            _control.ExcludeExactMatch = _controlSettings.ExcludeExactMatch;
            _control.ExcludeFuzzyMatch = _controlSettings.ExcludeFuzzyMatch;
            _control.ExcludeFuzzyMatchValue = _controlSettings.ExcludeFuzzyMatchValue;
            _control.IgnoreLockedContent = _controlSettings.IgnoreLockedContent;
        }

        public override bool ValidateInput()
        {
            // Runs validation on all child controls; the result decides whether the page is
            // accepted.
            return _control.ValidateChildren();
        }

        public override void Save()
        {
            _controlSettings.CheckNonUsage.Value = _control.CheckNonUsage;
            _controlSettings.CheckNonUsageSeverity.Value = _control.CheckNonUsageSeverity;
            _controlSettings.CheckForbidden.Value = _control.CheckForbidden;
            _controlSettings.CheckForbiddenSeverity.Value = _control.CheckForbiddenSeverity;
            _controlSettings.ExcludePerfectMatch.Value = _control.ExcludePerfectMatch;
            _controlSettings.ExcludeExactMatch.Value = _control.ExcludeExactMatch;
            _controlSettings.ExcludeFuzzyMatch.Value = _control.ExcludeFuzzyMatch;
            _controlSettings.ExcludeFuzzyMatchValue.Value = _control.ExcludeFuzzyMatchValue;
            _controlSettings.IgnoreLockedContent.Value = _control.IgnoreLockedContent;
        }

        public override void AfterSave()
        {
            // The edit is committed before the bundle is handed to the project, so the project
            // gets the saved values.
            _controlSettings.EndEdit();
            _project?.UpdateSettings(_controlSettings.SettingsBundle);
        }

        public override void Cancel()
        {
            // Discards every change made to the settings group since BeginEdit in GetControl.
            _controlSettings.CancelEdit();
        }

        public override void Dispose()
        {
            _control.Dispose();
        }
    }
}
