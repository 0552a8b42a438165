// Replacement for the WPF-UI controls that the launcher uses (no registry here serves the package).
// Window backdrop, corner, transition and precache settings are accepted and have no effect.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Wpf.Ui.Common;
using Wpf.Ui.Common.Interfaces;
using Wpf.Ui.Controls.Interfaces;
using Wpf.Ui.Mvvm.Contracts;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://schemas.lepo.co/wpfui/2022/xaml", "Wpf.Ui.Controls")]

namespace Wpf.Ui.Controls;

public enum BackgroundType { Mica }

public enum WindowCornerPreference { Round }

public enum TransitionType { FadeInWithSlide }

public enum InfoBarSeverity { Informational, Error }

public class UiWindow : Window
{
    /// <summary>
    /// Accepted and ignored, so the system title bar stays; WPF-UI hides it and draws window
    /// content into that area.
    /// </summary>
    public bool ExtendsContentIntoTitleBar { get; set; }

    public BackgroundType WindowBackdropType { get; set; }

    public WindowCornerPreference WindowCornerPreference { get; set; }
}

/// <summary>
/// Shows only Title as content; WPF-UI's title bar also has minimize, maximize and close buttons
/// and drags the window.
/// </summary>
public class TitleBar : ContentControl
{
    public string? Title { get => Content as string; set => Content = value; }
}

public class MenuItem : System.Windows.Controls.MenuItem { }

public class NavigationItem : Button, INavigationControl
{
    public string PageTag { get; set; } = string.Empty;

    public Type? PageType { get; set; }

    /// <summary>
    /// Only stored here; WPF-UI draws this symbol on the item, while this button shows just its
    /// content.
    /// </summary>
    public SymbolRegular Icon { get; set; }
}

/// <summary>
/// Shows Items above and Footer below as clickable entries and opens their pages in Frame.
/// </summary>
public class NavigationStore : DockPanel, INavigation
{
    public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(nameof(Items),
        typeof(ObservableCollection<INavigationControl>), typeof(NavigationStore),
        new PropertyMetadata(null, (d, e) => ((NavigationStore)d)._items.ItemsSource = (IEnumerable?)e.NewValue));

    public static readonly DependencyProperty FooterProperty = DependencyProperty.Register(nameof(Footer),
        typeof(ObservableCollection<INavigationControl>), typeof(NavigationStore),
        new PropertyMetadata(null, (d, e) => ((NavigationStore)d)._footer.ItemsSource = (IEnumerable?)e.NewValue));

    public static readonly DependencyProperty FrameProperty =
        DependencyProperty.Register(nameof(Frame), typeof(Frame), typeof(NavigationStore));

    private readonly ItemsControl _items = new();
    private readonly ItemsControl _footer = new();
    private FrameworkElement? _current;

    public NavigationStore()
    {
        SetDock(_footer, Dock.Bottom);
        Children.Add(_footer);
        Children.Add(_items);
        AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((_, e) =>
        {
            if (e.OriginalSource is NavigationItem { PageType: { } pageType })
            {
                Navigate(pageType);
            }
        }));
    }

    public ObservableCollection<INavigationControl> Items
    {
        get => (ObservableCollection<INavigationControl>)GetValue(ItemsProperty);
        set => SetValue(ItemsProperty, value);
    }

    public ObservableCollection<INavigationControl> Footer
    {
        get => (ObservableCollection<INavigationControl>)GetValue(FooterProperty);
        set => SetValue(FooterProperty, value);
    }

    public Frame Frame
    {
        get => (Frame)GetValue(FrameProperty);
        set => SetValue(FrameProperty, value);
    }

    public IPageService? PageService { get; set; }

    public bool Precache { get; set; }

    public int SelectedPageIndex { get; set; }

    public int TransitionDuration { get; set; }

    public TransitionType TransitionType { get; set; }

    public bool Navigate(string pageTag) =>
        Items.Concat(Footer).FirstOrDefault(item => item.PageTag == pageTag)?.PageType is { } pageType
        && Navigate(pageType);

    public bool Navigate(Type pageType)
    {
        if (PageService?.GetPage(pageType) is not { } page)
        {
            return false;
        }

        (_current?.DataContext as INavigationAware)?.OnNavigatedFrom();
        _current = page;
        Frame.Navigate(page);
        (page.DataContext as INavigationAware)?.OnNavigatedTo();
        return true;
    }
}

/// <summary>Hidden until Show; its two buttons raise ButtonLeftClick and ButtonRightClick.</summary>
public class Dialog : ContentControl
{
    public static readonly DependencyProperty DialogHeightProperty =
        DependencyProperty.Register(nameof(DialogHeight), typeof(double), typeof(Dialog), new PropertyMetadata(200.0));

    static Dialog() => DefaultStyleKeyProperty.OverrideMetadata(typeof(Dialog), new FrameworkPropertyMetadata(typeof(Dialog)));

    public Dialog() => Visibility = Visibility.Collapsed;

    public event RoutedEventHandler? ButtonLeftClick;

    public event RoutedEventHandler? ButtonRightClick;

    public string ButtonLeftName { get; set; } = string.Empty;

    public string ButtonRightName { get; set; } = string.Empty;

    public double DialogHeight
    {
        get => (double)GetValue(DialogHeightProperty);
        set => SetValue(DialogHeightProperty, value);
    }

    public void Show() => Visibility = Visibility.Visible;

    public void Hide() => Visibility = Visibility.Collapsed;

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        var left = (Button)GetTemplateChild("ButtonLeft");
        var right = (Button)GetTemplateChild("ButtonRight");
        left.Content = ButtonLeftName;
        right.Content = ButtonRightName;
        left.Click += (_, e) => ButtonLeftClick?.Invoke(this, e);
        right.Click += (_, e) => ButtonRightClick?.Invoke(this, e);
    }
}

/// <summary>Shows Title and Message while IsOpen; when IsClosable, its close button closes it.</summary>
public class InfoBar : Control
{
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(InfoBar));

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register(nameof(Message), typeof(string), typeof(InfoBar));

    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(InfoBar));

    public static readonly DependencyProperty IsClosableProperty =
        DependencyProperty.Register(nameof(IsClosable), typeof(bool), typeof(InfoBar));

    public static readonly DependencyProperty SeverityProperty =
        DependencyProperty.Register(nameof(Severity), typeof(InfoBarSeverity), typeof(InfoBar));

    static InfoBar() => DefaultStyleKeyProperty.OverrideMetadata(typeof(InfoBar), new FrameworkPropertyMetadata(typeof(InfoBar)));

    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    public string Message { get => (string)GetValue(MessageProperty); set => SetValue(MessageProperty, value); }

    public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

    public bool IsClosable { get => (bool)GetValue(IsClosableProperty); set => SetValue(IsClosableProperty, value); }

    public InfoBarSeverity Severity { get => (InfoBarSeverity)GetValue(SeverityProperty); set => SetValue(SeverityProperty, value); }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        ((Button)GetTemplateChild("CloseButton")).Click += (_, _) => IsOpen = false;
    }
}
