using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;

namespace Garletor.MultiTrans.TerminologyProvider.View
{
    public class TermbaseViewerView : UserControl, IComponentConnector
    {
        private readonly TermbaseViewerViewModel _viewModel;
        internal ListBox LbTerms;
        internal ListBox LstDetails;
        private bool _contentLoaded;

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
            if (!(sender is ListBox lbTerms) || lbTerms.SelectedItem == null) return;
            lbTerms.ScrollIntoView(lbTerms.SelectedItem);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            var resourceLocater =
                new System.Uri("/Garletor.MultiTrans.TerminologyProvider;component/view/termbaseviewerview.xaml",
                    System.UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    LbTerms = (ListBox) target;
                    LbTerms.SelectionChanged += LbTerms_SelectionChanged;
                    break;
                case 2:
                    LstDetails = (ListBox) target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
