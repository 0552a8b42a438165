using Core.Enums;

namespace Core;

/// <summary>
/// Holds the server chosen for this run of the program; nothing is chosen at first.
/// </summary>
public sealed class GameServerSelectionService
{
    private GameServer? _currentServer;

    public GameServer? GetCurrentServer() => _currentServer;

    public void SelectServer(GameServer gameServer) => _currentServer = gameServer;
}
