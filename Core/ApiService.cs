using System.Net.Http.Json;
using Core.Models;

namespace Core;

/// <summary>
/// HTTP client of the game's web API. Each call gives null when the server refuses it or cannot be reached.
/// </summary>
public sealed class ApiService(string baseAddress)
{
    private readonly HttpClient _httpClient = new() { BaseAddress = new Uri(baseAddress) };

    public async ValueTask<List<NewsFile>?> GetNews()
    {
        try
        {
            return await _httpClient.GetFromJsonAsync<List<NewsFile>>("/news");
        }
        catch (HttpRequestException)
        {
            return null;
        }
    }

    public async ValueTask<ConnectionMessage?> Connect(string username, string password)
    {
        try
        {
            using HttpResponseMessage response = await _httpClient.PostAsJsonAsync("/connect", new { username, password });
            return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<ConnectionMessage>() : null;
        }
        catch (HttpRequestException)
        {
            return null;
        }
    }
}
