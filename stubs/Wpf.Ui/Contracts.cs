// Replacement for the parts of the WPF-UI package that the launcher uses (no registry here serves
// the package): the navigation contracts, and the NavigationService that holds the navigation control.
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls.Interfaces;
using Wpf.Ui.Mvvm.Contracts;

namespace Wpf.Ui.Common.Interfaces
{
    /// <summary>Implemented by the DataContext of a page to hear when it is shown and left.</summary>
    public interface INavigationAware
    {
        void OnNavigatedTo();

        void OnNavigatedFrom();
    }
}

namespace Wpf.Ui.Controls.Interfaces
{
    public interface INavigationControl
    {
        string PageTag { get; }

        Type? PageType { get; }
    }

    public interface INavigation
    {
        bool Navigate(Type pageType);

        bool Navigate(string pageTag);
    }
}

namespace Wpf.Ui.Mvvm.Contracts
{
    public interface IPageService
    {
        FrameworkElement? GetPage(Type pageType);
    }

    public interface INavigationService
    {
        void SetNavigationControl(INavigation navigation);
    }

    public interface INavigationWindow
    {
        Frame GetFrame();

        INavigation GetNavigation();

        bool Navigate(Type pageType);

        void SetPageService(IPageService pageService);

        void ShowWindow();

        void CloseWindow();
    }
}

namespace Wpf.Ui.Mvvm.Services
{
    public class NavigationService : INavigationService
    {
        public INavigation? NavigationControl { get; private set; }

        public void SetNavigationControl(INavigation navigation) => NavigationControl = navigation;
    }
}

namespace Wpf.Ui.Common
{
    public enum SymbolRegular
    {
        ClipboardCode24,
        Home24,
        News24,
        PersonNote24,
        Settings24,
    }
}
