/*
 * Settings page: opens a folder picker through the view model and saves the typed game path,
 * showing the path error when saving fails.
 */
using System.Windows;
using System.Windows.Controls;
using UI.ViewModels;

namespace UI.Views.Pages;

public partial class SettingsPage : Page
{
    public SettingsViewModel ViewModel { get; }

    public SettingsPage(SettingsViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;

        InitializeComponent();
    }

    private void FolderBtn_Click(object sender, RoutedEventArgs e)
    {
        ViewModel.OpenFolderDialog();
    }

    private void SaveBtn_Click(object sender, RoutedEventArgs e)
    {
        // A false result means the path was not saved; the page then both opens the error bar and
        // makes it visible.
        if (!ViewModel.SavePath(GamePathTb.Text))
        {
            ViewModel.ErrorPathOpen = true;
            ViewModel.ErrorPathVisible = Visibility.Visible;
        }
    }
}
