namespace UI.Models;

/// <summary>
/// The type of MainWindowViewModel.NamedPipe; nothing uses a member of it yet.
/// </summary>
public sealed class NamedPipe
{
}
