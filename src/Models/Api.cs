/*
 * Forwards news and login requests to the ApiService resolved from the injected service provider,
 * so view models hold one observable object instead of the provider. GetRequiredService throws if
 * ApiService is not registered.
 */
using Core;
using CommunityToolkit.Mvvm.ComponentModel;
using Core.Models;
using Microsoft.Extensions.DependencyInjection;

namespace UI.Models;

public sealed class Api(IServiceProvider serviceProvider) : ObservableObject, IAsyncDisposable
{
    private readonly ApiService _apiService = serviceProvider.GetRequiredService<ApiService>();

    #region Methods

    public ValueTask<List<NewsFile>?> GetNews() => _apiService.GetNews();
    public ValueTask<ConnectionMessage?> Connect(string username, string password) => _apiService.Connect(username, password);


    #endregion

    #region IAsyncDisposable Members

    /// <summary>
    /// Holds nothing of its own to release, so disposal completes at once.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        return ValueTask.CompletedTask;
    }
    #endregion
}
