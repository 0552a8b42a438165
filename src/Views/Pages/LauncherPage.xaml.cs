/*
 * Launcher page: it lists every GameServer value, stores and echoes the player's pick through its
 * view model, loads the news list and sends the player to the login page.
 */
using System.Windows;
using System.Windows.Controls;
using Core.Enums;
using UI.Models;
using UI.ViewModels;
using UI.Views.Windows;

namespace UI.Views.Pages;

public partial class LauncherPage : Page
{
    private readonly Api _api;

    public ServerSelectionViewModel ViewModel { get; }

    public LauncherPage(ServerSelectionViewModel viewModel, IServiceProvider serviceProvider)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        _api = new Api(serviceProvider);

        InitializeComponent();
        ServerBox.ItemsSource = Enum.GetValues<GameServer>();
        // Loaded runs again each time the frame shows this page, so the news list is fetched again
        // on every visit.
        Loaded += async (_, _) => NewsList.ItemsSource = await _api.GetNews();
    }

    private void ServerBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        ViewModel.SelectServer((GameServer)ServerBox.SelectedItem);
        CurrentServerText.Text = ViewModel.GetCurrentServer()?.ToString();
    }

    private void LoginBtn_Click(object sender, RoutedEventArgs e)
    {
        ((MainWindow)Application.Current.MainWindow).Navigate(typeof(LoginPage));
    }
}
