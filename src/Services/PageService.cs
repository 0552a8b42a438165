using System.Windows;
using Wpf.Ui.Mvvm.Contracts;

namespace UI.Services;

/// <summary>
/// Gives the navigation the pages registered in the service container.
/// </summary>
public sealed class PageService(IServiceProvider serviceProvider) : IPageService
{
    public FrameworkElement? GetPage(Type pageType) => serviceProvider.GetService(pageType) as FrameworkElement;
}
