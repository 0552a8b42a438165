// Stand-in for the game's web API, which is not rebuilt here: it answers the two requests that
// Core.ApiService sends, from the accounts and news in data.json. Start it with the address to
// listen on, such as: dotnet run --project stubs/ApiServer -- http://localhost:5080
using System.Text.Json;

Data data = JsonSerializer.Deserialize<Data>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), JsonSerializerOptions.Web)!;

WebApplication app = WebApplication.Create();
app.MapGet("/news", () => data.News);
app.MapPost("/connect", (Account signIn) => data.Accounts.Contains(signIn)
    ? Results.Ok(new { token = Guid.NewGuid().ToString() })
    : Results.Unauthorized());
app.Run(args[0]);

record Account(string Username, string Password);

record Data(List<Account> Accounts, JsonElement News);
