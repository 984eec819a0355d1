/*
 * Code-behind for the login window: it builds the XAML content and then binds a LoginViewModel for
 * the given connection.
 */
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Garletor.MultiTrans.Integration.Core.Commands;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Login.ViewModel;

namespace Garletor.MultiTrans.Integration.Core.Login.View
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow
    {
        public LoginWindow(IConnection connection)
        {
            InitializeComponent();

            // The view model gets a command tied to this window, so it can close the window itself
            // once sign-in succeeds.
            var windowCloseCommand = new WindowCloseCommand(this);

            DataContext = new LoginViewModel(connection, windowCloseCommand);
        }
    }
}
