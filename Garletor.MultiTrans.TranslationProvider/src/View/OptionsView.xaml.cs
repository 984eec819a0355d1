namespace Garletor.MultiTrans.TranslationProvider.View
{
    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    public partial class OptionsView
    {
        public OptionsView()
        {
            InitializeComponent();
        }
    }
}
