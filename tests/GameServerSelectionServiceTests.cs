/*
 * Checks that a new selection service reports no server until one is chosen, then reports exactly
 * that server.
 */
using Core;
using Core.Enums;

namespace Tests;

public class GameServerSelectionServiceTests
{
    [Fact]
    public void NothingIsSelectedAtFirst_ThenTheSelectedServerIsCurrent()
    {
        GameServerSelectionService service = new();
        Assert.Null(service.GetCurrentServer());

        service.SelectServer(GameServer.Asia);

        Assert.Equal(GameServer.Asia, service.GetCurrentServer());
    }
}
