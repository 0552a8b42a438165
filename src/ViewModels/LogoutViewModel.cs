/*
 * Resets the main window to the logged-out menu when its page is navigated to. All menu items are
 * replaced by a single Login entry, and navigation moves to it. Footer entries are not touched
 * here.
 */
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using UI.Views.Pages;
using UI.Views.Windows;
using Wpf.Ui.Common.Interfaces;
using Wpf.Ui.Controls;
namespace UI.ViewModels;

public sealed partial class LogoutViewModel : ObservableObject, INavigationAware, IAsyncDisposable
{
    private bool _isInitialized = false;
        
    public LogoutViewModel(IServiceProvider serviceProvider)
    {
        if (!_isInitialized)
        {
            InitializeViewModel(serviceProvider);
        }
    }

    public async ValueTask DisposeAsync() { }

    public void OnNavigatedTo()
    {
        if (Application.Current.MainWindow is not MainWindow mainWindow)
        {
            return;
        }

        // Clearing first removes the placeholder and Home entries that LoginViewModel.Connect
        // added.
        mainWindow.ViewModel.NavigationItems.Clear();
        mainWindow.ViewModel.NavigationItems.Add(new NavigationItem
        {
            Content = "Login",
            PageTag = "Login",
            Icon = Wpf.Ui.Common.SymbolRegular.ClipboardCode24,
            PageType = typeof(LoginPage)
        });
        
        // The tag must match the Login entry just added, or no page is found.
        mainWindow.RootNavigation.Navigate("Login");
    }

    public void OnNavigatedFrom() { }

    private void InitializeViewModel(IServiceProvider serviceProvider)
    {
        _isInitialized = true;
    }
}
