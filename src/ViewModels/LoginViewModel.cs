/*
 * Backs the login page. The constructor builds an Api wrapper, and Connect sends the entered
 * credentials through it. A null connection result shows the error message. Any other result hides
 * the message and rewrites the main window's menu: it drops the first item, adds a disabled
 * placeholder, a Home entry and a Logout footer entry, then navigates to Home. Arriving on the
 * page clears the main window's footer, including the Settings entry added at startup.
 */
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using UI.Models;
using UI.Views.Pages;
using UI.Views.Windows;
using Wpf.Ui.Common.Interfaces;
using Wpf.Ui.Controls;

namespace UI.ViewModels;

public sealed partial class LoginViewModel : ObservableObject, INavigationAware, IAsyncDisposable
{
    private bool _isInitialized = false;

    [ObservableProperty]
    private Api? _api;

    [ObservableProperty]
    private Uri? _forgotPasswordUri = new("https://dravelor.example");
    
    [ObservableProperty]
    private Uri? _registerUri = new("https://dravelor.example");

    [ObservableProperty]
    private Visibility _errorMsgVisibility = Visibility.Hidden;

    public LoginViewModel(IServiceProvider serviceProvider)
    {
        if (!_isInitialized)
        {
            InitializeViewModel(serviceProvider);
        }
    }


    public async ValueTask DisposeAsync()
    {
        if (_isInitialized)
        {
            Api.DisposeAsync();
        }
    }

    public void OnNavigatedTo()
    {
        // Does nothing when the current main window is null or is not this app's MainWindow type.
        if (Application.Current.MainWindow is not MainWindow mainWindow)
        {
            return;
        }

        mainWindow.ViewModel.NavigationFooter.Clear();
    }

    public void OnNavigatedFrom() { }

    private void InitializeViewModel(IServiceProvider serviceProvider)
    {
        Api = new(serviceProvider);
        
        _isInitialized = true;
    }

    public async void Connect(string username, string password)
    {
        if (Application.Current.MainWindow is not MainWindow mainWindow)
        {
            return;
        }

        // A null ConnectionMessage is the only failure checked here; the message content is not
        // inspected.
        if (await Api!.Connect(username, password) is null)
        {
            ErrorMsgVisibility = Visibility.Visible;
            return;
        }

        ErrorMsgVisibility = Visibility.Hidden;
        
        // Removes index 0, which is the News entry at startup or the Login entry after
        // LogoutViewModel has reset the list. RemoveAt throws if the list is empty.
        mainWindow.ViewModel.NavigationItems.RemoveAt(0);
        mainWindow.ViewModel.NavigationItems.Add(new NavigationItem
        {
            Content = "TEST",
            PageTag = "TEST",
            Icon = Wpf.Ui.Common.SymbolRegular.ClipboardCode24,
            PageType = null,
            IsEnabled = false,
        });
        
        mainWindow.ViewModel.NavigationItems.Add(new NavigationItem
                 {
                     Content = "Home",
                     PageTag = "Home",
                     Icon = Wpf.Ui.Common.SymbolRegular.Home24,
                     PageType = typeof(LauncherPage)
                 }
        );
        
        mainWindow.ViewModel.NavigationFooter.Add(new NavigationItem
        {
            Content = "Logout",
            PageTag = "Logout",
            Icon = Wpf.Ui.Common.SymbolRegular.PersonNote24,
            PageType = typeof(LogoutPage)
        });
        
        // Navigation goes by PageTag, so this string must match the Home entry added above.
        mainWindow.RootNavigation.Navigate("Home");
    }
}
