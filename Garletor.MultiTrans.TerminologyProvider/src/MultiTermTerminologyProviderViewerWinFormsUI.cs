/*
 * Termbase viewer panel that the host embeds as a WinForms control, wrapping the WPF
 * TermbaseViewerView in an ElementHost. Initialize stores the provider. The first read of Control
 * builds a viewer for the provider's default termbase and caches it. JumpToTerm finds the termbase
 * that owns an entry and rebuilds the viewer when the entry belongs to a different termbase. It
 * then selects the entry and raises SelectedTermChanged. Adding and editing terms throw
 * NotSupportedException. Release drops the provider, and Control returns null afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NLog;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.View;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;
using Garletor.Terminology.TerminologyProvider.Core;
using ElementHost = System.Windows.Forms.Integration.ElementHost;

namespace Garletor.MultiTrans.TerminologyProvider
{
    [TerminologyProviderViewerWinFormsUI]
    public class MultiTermTerminologyProviderViewerWinFormsUI : ITerminologyProviderViewerWinFormsUI
    {
	    private MultiTransTerminologyProvider _terminologyProvider;
        private IMultiTransTermbase _loadedTermbase;
        private TermbaseViewerView _termbaseViewer;
		private ElementHost _termbaseViewerHost;
        private TermbaseViewerViewModel _viewModel;
        /// <summary>
        /// Evaluated on every read; once Release has run it returns null even if a viewer was
        /// built.
        /// </summary>
        public Control Control => GetControl();
        
        public bool Initialized => true;

        public IEntry SelectedTerm
        {
	        get; set; }

        public event EventHandler TermChanged;
        public event EventHandler<EntryEventArgs> SelectedTermChanged;

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return MultiTransTerminologyProviderFactory.SupportsUri(terminologyProviderUri);
        }

        public void JumpToTerm(IEntry entry)
        {
	        // Entries that are not ITermbaseEntry are ignored without logging.
	        if (entry is ITermbaseEntry termbaseEntry)
	        {
				// The entry's TermbaseId string is compared, case-sensitively, with the text form
				// of each project termbase's Id.
				var termbase = _terminologyProvider.Data.Termbases
					   .FirstOrDefault(tb => string.Equals(termbaseEntry.TermbaseId, tb.ProjectTermbase.Id.ToString(),
						   StringComparison.InvariantCulture));

				// Needs a loaded termbase and a built viewer, so a jump before the viewer exists is
				// only logged.
				if(termbase != null && _loadedTermbase != null && _termbaseViewer != null)
				{
					// Switching termbases builds a new view model and view, but
					// CreateTermbaseViewer reuses the existing host, so the control already given
					// to the host stays valid.
					if(termbase.ProjectTermbase.Id != _loadedTermbase.ProjectTermbase.Id)
					{
						_loadedTermbase = termbase;
						CreateTermbaseViewer(_terminologyProvider.Data);
					}

					_termbaseViewer.JumpToTerm(termbaseEntry, termbase);
					// SelectedTermChanged is raised only after a successful jump.
					OnSelectedTermChanged(new EntryEventArgs(entry));
				}
				else
				{
					LogManager.GetCurrentClassLogger().Info($@" > JumpToTerm: ignoring navigation to term '{termbaseEntry.Value}'; provider is unaware of termbase with ID {termbaseEntry.TermbaseId}");
				}
	        }
        }

        public void AddTerm(string source, string target)
        {
            throw new NotSupportedException($@"Adding terms is not supported for MultiTrans (source-target pair: {source}-{target})");
        }

        public void EditTerm(IEntry term)
        {
            throw new NotSupportedException($@"Editing terms is not supported for MultiTrans (entry ID: {term.Id})");
        }

        public void AddAndEditTerm(IEntry term, string source, string target)
        {
            throw new NotSupportedException($@"Modifying terms is not supported for MultiTrans (source-target pair: {source}-{target}; term ID: {term.Id})");
        }


        public void Initialize(ITerminologyProvider terminologyProvider, CultureInfo source, CultureInfo target)
        {
            LogManager.GetCurrentClassLogger().Info("Initializing MultiTrans terminology provider for language pair " + source.Name + " - " + target.Name);
            // The cast throws InvalidCastException for any provider that is not a
            // MultiTransTerminologyProvider.
            _terminologyProvider = (MultiTransTerminologyProvider)terminologyProvider;
        }

        public void Release()
        {
            _terminologyProvider = null;
        }

        private Control GetControl()
        {
	        if (_terminologyProvider == null)
		        return null;
	        // Once a viewer exists, the same host is returned without reloading termbase content.
	        if(_termbaseViewer != null) return _termbaseViewerHost;
	        _loadedTermbase = _terminologyProvider.Data.DefaultTermbase;
	        // Nothing is cached when there is no default termbase, so the next read of Control
	        // tries again.
	        if (_loadedTermbase == null) return null;
	        CreateTermbaseViewer(_terminologyProvider.Data);
	        return _termbaseViewerHost;
        }

        private void CreateTermbaseViewer(IProjectData data)
        {
	        // When server termbases cannot be retrieved, no viewer is built, and GetControl
	        // returns the existing host, which is null on the first call.
	        if (!data.CanRetrieveServerTermbases)
		        return;
            // The full content request for the source language runs before the view model is built
            // over _loadedTermbase.
            _terminologyProvider.TerminologyService.GetFullTermbaseContent(_loadedTermbase, data.SourceLanguage.IsoAbbreviation);

	        _viewModel = new TermbaseViewerViewModel(_loadedTermbase, data.SourceLanguage, data.TargetLanguages);
            _termbaseViewer = new TermbaseViewerView(_viewModel);
			_termbaseViewer.JumpToTerm(null, _loadedTermbase);

			// The host is created once and reused; later rebuilds only replace its Child.
			if (null == _termbaseViewerHost)
				_termbaseViewerHost = new ElementHost { Dock = DockStyle.Fill };
			_termbaseViewerHost.Child = _termbaseViewer;
        }

        protected virtual void OnSelectedTermChanged(EntryEventArgs e)
        {
            SelectedTermChanged?.Invoke(this, e);
        }

        protected virtual void OnTermChanged()
        {
            TermChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
