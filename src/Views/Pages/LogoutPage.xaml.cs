using System.Windows.Controls;
using UI.ViewModels;

namespace UI.Views.Pages;

/// <summary>
/// Its view model signs out when the page opens.
/// </summary>
public partial class LogoutPage : Page
{
    public LogoutPage(LogoutViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
