/*
 * Exposes the current game server and the act of selecting one to the view. Both calls go straight
 * to the GameServerSelectionService taken from the service provider. The only other state is the
 * ServerSelection string property.
 */
using Core;
using Core.Enums;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using Wpf.Ui.Common.Interfaces;

namespace UI.ViewModels;

public sealed partial class ServerSelectionViewModel : ObservableObject, INavigationAware, IAsyncDisposable
{
    private bool _isInitialized = false;

    [ObservableProperty] 
    private string serverSelection;
    
    private GameServerSelectionService _gameServerSelectionService;

    public ServerSelectionViewModel(IServiceProvider serviceProvider)
    {
        if (!_isInitialized)
        {
            InitializeViewModel(serviceProvider);
        }
        
        // This runs outside the initialization check, so the service is set on every construction.
        // GetRequiredService throws if the service is not registered.
        _gameServerSelectionService = serviceProvider.GetRequiredService<GameServerSelectionService>();
    }

    private void InitializeViewModel(IServiceProvider serviceProvider)
    {
        _isInitialized = true;
    }

    public async ValueTask DisposeAsync() { }

    public void OnNavigatedFrom() { }

    public void OnNavigatedTo() { }

    /// <summary>
    /// The result is nullable, so callers must handle a missing server.
    /// </summary>
    public GameServer? GetCurrentServer()
    {
        return _gameServerSelectionService.GetCurrentServer();
    }

    public void SelectServer(GameServer gameServer)
    {
        _gameServerSelectionService.SelectServer(gameServer);
    }
}
