namespace Garletor.MultiTrans.Integration.View
{
    /// <summary>
    /// Interaction logic for TasksView.xaml; the DataContext is a TasksViewModel.
    /// </summary>
    public partial class TasksView
    {
        public TasksView()
        {
            InitializeComponent();
        }
    }
}
