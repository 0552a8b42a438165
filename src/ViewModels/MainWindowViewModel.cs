/*
 * Holds the main window's shared state: the title, the menu and footer navigation lists, the tray
 * menu items, an optional named pipe and the game install path. Construction reads the title from
 * the LauncherTitle configuration key and seeds the menu with News and the footer with Settings.
 * Other view models rewrite these two lists through MainWindow.ViewModel as the user logs in and
 * out. The install path is read from the current user's registry at construction and again on
 * RefreshGamePath.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using UI.Models;
using UI.Views.Pages;
using Wpf.Ui.Controls;
using Wpf.Ui.Controls.Interfaces;

namespace UI.ViewModels;

public partial class MainWindowViewModel : ObservableObject
{
    private readonly IServiceProvider _serviceProvider;

    [ObservableProperty]
    private NamedPipe? _namedPipe;

    private bool _isInitialized = false;
    
    [ObservableProperty]
    private string _applicationTitle = string.Empty;

    [ObservableProperty]
    private ObservableCollection<INavigationControl> _navigationFooter = [ ];

    [ObservableProperty]
    private ObservableCollection<INavigationControl> _navigationItems = [ ];

    [ObservableProperty]
    private ObservableCollection<MenuItem> _trayMenuItems = new();
    
    /// <summary>
    /// GetValue yields null when the key or the value is absent, and the cast keeps that null; a
    /// non-string value makes the cast throw.
    /// </summary>
    [ObservableProperty]
    private string? _gamePath = (string?)Registry.GetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", null);

    public MainWindowViewModel(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
        
        if (!_isInitialized)
        {
            InitializeViewModel();
        }
    }

    private void InitializeViewModel()
    {
        // Falls back to an empty title when the key is missing.
        ApplicationTitle = _serviceProvider.GetRequiredService<IConfiguration>().GetValue<string>("LauncherTitle") ?? string.Empty;
        
        // Assigns a new collection, so the generated setter raises a change notification for the
        // whole list.
        NavigationItems =
        [
           new NavigationItem
           {
               Content = "News",
               PageTag = "News",
               Icon = Wpf.Ui.Common.SymbolRegular.News24,
               PageType = typeof(LauncherPage)
           } 
        ];

        NavigationFooter.Add(
            new NavigationItem
            {
                Content = "Settings",
                PageTag = "Settings",
                Icon = Wpf.Ui.Common.SymbolRegular.Settings24,
                PageType = typeof(SettingsPage)
            }
        );
        
        _isInitialized = true;
    }
    
    /// <summary>
    /// Re-reads the same registry value that SettingsViewModel.SavePath writes, so a newly saved
    /// path shows up here.
    /// </summary>
    public void RefreshGamePath()
    {
        GamePath = (string?)Registry.GetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", null);
    }
}
