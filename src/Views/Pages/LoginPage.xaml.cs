/*
 * Login page: passes the typed username and password to the view model on click and opens its
 * links in the default browser.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using UI.ViewModels;

namespace UI.Views.Pages;

public partial class LoginPage : Page
{
    public LoginViewModel ViewModel { get; }

    public LoginPage(LoginViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;

        InitializeComponent();
    }

    private void LoginBtn_Click(object sender, RoutedEventArgs e)
    {
        // PasswordBox.Password is not a dependency property and cannot be bound, so the value is
        // read from the control here.
        ViewModel.Connect(UsernameTb.Text, PasswordPb.Password);
    }

    private void Link_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        // Opened in the browser, not in the frame that holds this page.
        Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
        e.Handled = true;
    }
}
