/*
 * Starts the launcher. It reads the API address from the embedded JSON configuration and registers
 * the services, view models, pages and main window as singletons. It then shows the window on the
 * launcher page and opens the install dialog when no game path is known.
 */
using System.Windows;
using Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using UI.Services;
using UI.ViewModels;
using UI.Views.Pages;
using UI.Views.Windows;
using Wpf.Ui.Mvvm.Contracts;
using Wpf.Ui.Mvvm.Services;

namespace UI;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        IConfiguration configuration = new ConfigurationBuilder()
            .AddJsonStream(new MemoryStream(UI.Properties.Resources.appconfig))
            .Build();

        // Every page and view model is a singleton, so going back to a page shows the same
        // instance with its former state; PageService resolves pages from this provider by type.
        ServiceProvider services = new ServiceCollection()
            .AddSingleton(configuration)
            .AddSingleton(new ApiService(configuration.GetValue<string>("ApiAddress")!))
            .AddSingleton<GameServerSelectionService>()
            .AddSingleton<IPageService, PageService>()
            .AddSingleton<INavigationService, NavigationService>()
            .AddSingleton<MainWindow>()
            .AddSingleton<MainWindowViewModel>()
            .AddSingleton<LauncherPage>()
            .AddSingleton<ServerSelectionViewModel>()
            .AddSingleton<LoginPage>()
            .AddSingleton<LoginViewModel>()
            .AddSingleton<LogoutPage>()
            .AddSingleton<LogoutViewModel>()
            .AddSingleton<SettingsPage>()
            .AddSingleton<SettingsViewModel>()
            .BuildServiceProvider();

        MainWindow mainWindow = services.GetRequiredService<MainWindow>();
        // The navigation's Frame is bound by element name, which is only resolved once the window is loaded.
        mainWindow.Loaded += (_, _) => mainWindow.Navigate(typeof(LauncherPage));
        mainWindow.Show();

        if (mainWindow.ViewModel.GamePath is null)
        {
            mainWindow.OpenInstallDialog();
        }
    }
}
