/*
 * Reply body of an accepted connect request: the issued token.
 */
namespace Core.Models;

public sealed record ConnectionMessage(string Token);
