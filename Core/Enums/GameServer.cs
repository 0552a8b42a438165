/*
 * The servers the launcher's server box offers, in this order.
 */
namespace Core.Enums;

public enum GameServer
{
    Europe,
    America,
    Asia,
}
