/*
 * One news entry from the news endpoint: its title and text.
 */
namespace Core.Models;

public sealed record NewsFile(string Title, string Text);
