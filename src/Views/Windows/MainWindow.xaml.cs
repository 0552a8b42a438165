/*
 * Hosts the main window, handing the injected page and navigation services to its navigation
 * control, and runs an install-folder dialog. The dialog opens pre-filled with a folder under
 * Program Files (x86). The user can edit the text box directly or fill it with the folder picker.
 * The left dialog button checks the path through ParseInstallPath, which may create the folder or
 * point the text at a subfolder. An accepted path goes to the current user's registry and the view
 * model refreshes; a refused one shows an error bar.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using UI.ViewModels;
using Wpf.Ui.Mvvm.Contracts;

namespace UI.Views.Windows
{
    public partial class MainWindow : Wpf.Ui.Controls.UiWindow, INavigationWindow
    {
        public MainWindowViewModel ViewModel { get; }

        public MainWindow(
            MainWindowViewModel viewModel,
            IPageService pageService,
            INavigationService navigationService
        )
        {
            ViewModel = viewModel;
            // Bindings reach the view model through the ViewModel property, since the window
            // itself is the data context.
            DataContext = this;

            InitializeComponent();
            // Must follow InitializeComponent, because RootNavigation exists only once the markup
            // is loaded.
            SetPageService(pageService);

            navigationService.SetNavigationControl(RootNavigation);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Closing this window ends the whole application, whatever other windows are open.
            Application.Current.Shutdown();
        }

        public System.Windows.Controls.Frame GetFrame()
            => RootFrame;

        public Wpf.Ui.Controls.Interfaces.INavigation GetNavigation()
            => RootNavigation;

        public bool Navigate(Type pageType)
            => RootNavigation.Navigate(pageType);

        public void SetPageService(IPageService pageService)
            => RootNavigation.PageService = pageService;

        public void ShowWindow()
            => Show();

        public void CloseWindow()
            => Close();

        public string GetDefaultInstallPath() {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)
                + @"\DraveLorGame";
        }

        public void OpenInstallDialog() {
            GamePathTb.Text = GetDefaultInstallPath();
            installDialog.Show();
        }

        private void installDialog_ButtonLeftClick(object sender, RoutedEventArgs e) {
            bool isValid;
            try {
                isValid = ParseInstallPath();
            } catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException) {
                // A folder that can't be created or read is refused like any other.
                isValid = false;
            }

            if (!isValid) {
                infoBar.Message = "Choose other directory";
                infoBar.Severity = Wpf.Ui.Controls.InfoBarSeverity.Error;
                infoBar.IsOpen = true;
                infoBar.Visibility = Visibility.Visible;
                // The dialog is made taller while the error bar is shown.
                installDialog.DialogHeight = 275;
               
                return;
            }

            // Saves the text box value, which ParseInstallPath may have changed to the GameFiles
            // subfolder.
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\DraveLor", "InstallPath", GamePathTb.Text);
            ViewModel.RefreshGamePath();
            ((Wpf.Ui.Controls.Dialog)sender).Hide();
        }

        /// <summary>
        /// Checks run in order: empty text falls back to the default, then missing folder, empty
        /// folder, the executable in the folder, then the executable in GameFiles. For example,
        /// D:\Game holding only GameFiles\NostaleClientX.exe is accepted as D:\Game\GameFiles.
        /// </summary>
        private bool ParseInstallPath() {
            if (string.IsNullOrEmpty(GamePathTb.Text)) {
                GamePathTb.Text = GetDefaultInstallPath();
            }

            // A missing folder is created and accepted without further checks; one that can't be
            // created throws, and the caller refuses the path.
            if (!Directory.Exists(GamePathTb.Text)) {
                Directory.CreateDirectory(GamePathTb.Text);
                return true;
            }

            // Only top-level files count, so a folder with subfolders but no files is accepted.
            if (Directory.GetFiles(GamePathTb.Text).Length == 0) {
                return true;
            }

            if (File.Exists(Path.Combine(GamePathTb.Text, "NostaleClientX.exe"))) {
                return true;
            }

            if (File.Exists(Path.Combine(GamePathTb.Text, "GameFiles/NostaleClientX.exe"))) {
                GamePathTb.Text = Path.Combine(GamePathTb.Text, "GameFiles");

                return true;
            }

            return false;
        }

        private void installDialog_ButtonRightClick(object sender, RoutedEventArgs e) {
            ((Wpf.Ui.Controls.Dialog)sender).Hide();
        }

        private void SelectPathBtn_Click(object sender, RoutedEventArgs e) {
            using var folderDialog = new System.Windows.Forms.FolderBrowserDialog {
                SelectedPath = ViewModel.GamePath
            };
            
            if(folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
                // If the picked folder is the process's current directory, its GameFiles subfolder
                // is used instead.
                if(folderDialog.SelectedPath == Directory.GetCurrentDirectory()) {
                    GamePathTb.Text = Path.Combine(folderDialog.SelectedPath, "GameFiles");
                } else {
                    GamePathTb.Text = folderDialog.SelectedPath;
                }
                
            }
        }
    }
}
