/*
 * Code-behind for a WPF control that shows a termbase: it binds to the view model it is given,
 * forwards jump requests to it, and keeps the selected term visible.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;



namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.View
{
	public partial class TermbaseViewerView: UserControl
	{
		private readonly TermbaseViewerViewModel _viewModel;

		public TermbaseViewerView(TermbaseViewerViewModel viewModel)
		{
			InitializeComponent();
			_viewModel = viewModel;
			DataContext = _viewModel;
		}

		public void JumpToTerm(ITermbaseEntry termbaseEntry, IMultiTransTermbase parentTermbase)
		{
			_viewModel.JumpToTerm(termbaseEntry, parentTermbase);
		}

		private void LbTerms_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Scrolling follows every selection change, including ones the view model makes in
			// code, so the chosen term is shown even when it is outside the visible part of the
			// list.
			if (!(sender is ListBox l)) return;

			if (l.SelectedItem != null)
				l.ScrollIntoView(l.SelectedItem);
		}
	}
}
