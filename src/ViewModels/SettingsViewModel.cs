/*
 * Lets the user view, pick and save the game install folder stored in the current user's registry.
 * The path is loaded at construction. Each visit to the page reloads it and hides the save button.
 * Any later change to GamePath, from the folder dialog or a binding, shows the button again.
 * SavePath writes the new path only when it names an existing directory.
 */
using System.Windows;
using System.Windows.Forms;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Win32;
using UI.Views.Windows;
using Wpf.Ui.Common.Interfaces;
using Application = System.Windows.Application;
using DialogResult = System.Windows.Forms.DialogResult;

namespace UI.ViewModels;

public sealed partial class SettingsViewModel : ObservableObject, INavigationAware, IAsyncDisposable
{
    private bool _isInitialized = false;

    [ObservableProperty]
    private bool _errorPathOpen;
    [ObservableProperty]
    private string? _gamePath = (string?)Registry.GetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", null);
    
    [ObservableProperty]
    private Visibility _errorPathVisible = Visibility.Collapsed;
    
    
    [ObservableProperty]
    private Visibility _saveBtnVisible = Visibility.Collapsed;

    /// <summary>
    /// The generated hook runs after every actual change to GamePath, including the reload in
    /// OnNavigatedTo. That is why OnNavigatedTo collapses the button after setting the path.
    /// </summary>
    partial void OnGamePathChanged(string? value) => SaveBtnVisible = Visibility.Visible;

    public SettingsViewModel(IServiceProvider serviceProvider)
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

        // Discards any unsaved path left over from an earlier visit.
        GamePath = (string?)Registry.GetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", null);
        ErrorPathOpen = false;
        SaveBtnVisible = Visibility.Collapsed;
    }

    public void OnNavigatedFrom() { }

    private void InitializeViewModel(IServiceProvider serviceProvider)
    {
        _isInitialized = true;   
    }
    
    public void OpenFolderDialog()
    {
        using FolderBrowserDialog folderBrowserDialog = new();
        folderBrowserDialog.SelectedPath = GamePath;
        // A cancelled dialog leaves GamePath unchanged. Any other result takes the selected
        // folder.
        DialogResult result = folderBrowserDialog.ShowDialog();
        if (result != DialogResult.Cancel)
        {
            GamePath = folderBrowserDialog.SelectedPath;
        }
    }

    public bool SavePath(string newPath)
    {
        // Rejects an empty string or a folder that does not exist, such as a deleted install
        // directory. A null path also fails Directory.Exists. In these cases the registry is left
        // unchanged.
        if (newPath == string.Empty || !Directory.Exists(newPath))
        {
            return false;
        }

        GamePath = newPath;
        // SetValue creates the key if it is absent and stores the path as a string value.
        Registry.SetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", GamePath);
        
        return true;
    }
}
