using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Core;

namespace Tests;

/// <summary>
/// Starts the API stand-in in this process on a free loopback port.
/// </summary>
public sealed class ApiServerFixture
{
    public ApiServerFixture()
    {
        int port = FreePort();
        Address = $"http://127.0.0.1:{port}";

        Assembly server = Assembly.Load("ApiServer");
        // The entry point's one parameter is the args array, hence the array inside an object
        // array; a background thread does not keep the test process alive.
        new Thread(() => server.EntryPoint!.Invoke(null, [new[] { Address }])) { IsBackground = true }.Start();
        // At most 100 tries, 100 ms apart, so about ten seconds; after that the constructor
        // returns without error.
        for (int tries = 0; tries < 100; tries++)
        {
            try
            {
                using TcpClient client = new("127.0.0.1", port);
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public string Address { get; }

    public static int FreePort()
    {
        // Port 0 makes the system choose a free port; stopping the listener frees it for the
        // server, or leaves it unused in the no-server test.
        TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

public class ApiServiceTests(ApiServerFixture server) : IClassFixture<ApiServerFixture>
{
    [Fact]
    public async Task GetNews_ReturnsTheNewsTheServerHolds()
    {
        var news = await new ApiService(server.Address).GetNews();

        Assert.NotNull(news);
        Assert.True(news.Count >= 2);
        Assert.Equal("Server maintenance", news[0].Title);
        Assert.StartsWith("The servers are down", news[0].Text);
    }

    [Fact]
    public async Task Connect_AcceptsAKnownAccountOnly()
    {
        ApiService api = new(server.Address);

        Assert.False(string.IsNullOrEmpty((await api.Connect("player", "secret"))?.Token));
        Assert.Null(await api.Connect("player", "wrong"));
        Assert.Null(await api.Connect("", ""));
    }

    [Fact]
    public async Task BothCallsGiveNull_WhenNoServerListens()
    {
        ApiService api = new($"http://127.0.0.1:{ApiServerFixture.FreePort()}");

        Assert.Null(await api.GetNews());
        Assert.Null(await api.Connect("player", "secret"));
    }
}
