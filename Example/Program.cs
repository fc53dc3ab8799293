/*
 * Builds a WPF window that stacks a header with a menu, a tab control, a horizontal list and an
 * app bar. Picking an item in either the tabs or the list writes it into the header's PageTitle,
 * so the header shows the most recent pick from either control. The app bar's single click handler
 * tells the buttons apart by the clicked element's Tag: "Apply" opens a modal OK/Cancel message
 * box, and any other source opens a separate help window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using PelroMex.Common;
using PelroMex.CustomControls;
using PelroMex.UserControls;
using ProfileEditorDLL.ViewModels;

namespace Example
{
    /// <summary>
    /// Hosts the PelroMex controls in a MetroStyledWindow.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment thread to create the Application and its windows.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var app = new Application();
            var window = new MetroStyledWindow { HeaderTitle = "PelroMex example", Width = 800, Height = 500 };
            var panel = new StackPanel();

            var header = new Header { IsMenuPresent = true, PageTitle = "Display" };
            header.AddMenu(new ObservableCollection<string> { "General", "Advanced" }, "Options", index => true);
            panel.Children.Add(header);

            var tabs = new PelroMex.UserControls.TabControl();
            tabs.Init(3, new ObservableCollection<string> { "Display", "Media", "Power" }, "Display", item => header.PageTitle = item);
            panel.Children.Add(tabs);

            var list = new HorizontalListControl();
            list.Init("Quality", new ObservableCollection<string> { "Low", "Medium", "High" }, 2, "Medium", item => header.PageTitle = item);
            panel.Children.Add(list);

            var appBar = new AppBar();
            appBar.AddAppBarButton(new AppBarButton("Apply", AppBarButton.AppBarButtonType.Apply));
            appBar.AddAppBarButton(new AppBarButton("Help", AppBarButton.AppBarButtonType.Help));
            appBar.AppBarButtonClick += (sender, e) =>
            {
                // Calling Equals on the literal means a null Tag does not throw and simply falls
                // through to the help branch.
                if ("Apply".Equals(((FrameworkElement)e.Source).Tag))
                {
                    IntelMessageBox.ShowDialogMe(appBar, WindowStartupLocation.CenterOwner, "Apply the changes?", "Apply",
                        IntelMessageBoxImage.None, IntelMessageBoxButton.OKCancel, new List<string> { "OK", "Cancel" }, false, 0, string.Empty);
                }
                else
                {
                    ShowHelp(window);
                }
            };
            panel.Children.Add(appBar);

            window.Content = panel;
            // Run blocks until the window closes.
            app.Run(window);
        }

        private static void ShowHelp(Window owner)
        {
            // The help page is resolved against the application's base directory rather than the
            // current working directory.
            var help = new PluginHelpViewModel(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.html")), "Help");
            var browser = new WebBrowser();
            // Every navigation in the browser is passed, with its event arguments, to the view
            // model's NavigatingCommand.
            browser.Navigating += (sender, e) => help.NavigatingCommand.Execute(e);
            new Window { Title = help.Title, Content = browser, Owner = owner, Width = 600, Height = 400 }.Show();
            // The Navigating handler is attached before this call, so the first navigation also
            // reaches the command.
            browser.Navigate(help.CurrentUri);
        }
    }
}
