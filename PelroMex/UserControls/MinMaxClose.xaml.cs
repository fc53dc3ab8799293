/*
 * Code-behind for a minimize, maximize and close button strip that acts on whatever window hosts
 * the control, found through Window.GetWindow. Minimize and maximize change the host's state and
 * then adjust focus. Close shuts the application's main window rather than the host. A
 * size-changed handler keeps the maximize button's content in step with whether the host is
 * maximized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PelroMex.Common.Utils;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for MinMaxClose.xaml
    /// </summary>
    public partial class MinMaxClose : UserControl
    {
        public MinMaxClose()
        {
            InitializeComponent();
        }

        private void BtnMinimiseClick(object sender, RoutedEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            if (parentWindow != null) parentWindow.WindowState = WindowState.Minimized;
            e.Handled = true;
            FocusManager.SetFocusedElement(parentWindow, parentWindow);
        }

        private void BtnMaximiseClick(object sender, RoutedEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            // Toggles: a maximized window returns to Normal, and any other state becomes
            // Maximized.
            if (parentWindow != null) parentWindow.WindowState = WindowState.Maximized == parentWindow.WindowState ? WindowState.Normal : WindowState.Maximized;
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
            e.Handled = true;
        }

        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
            e.Handled = true;
        }

        private void Close()
        {
            // Targets the main window, not Window.GetWindow(this), so a control inside a secondary
            // window still closes the main one.
            Application.Current.MainWindow.Close();
        }

        void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            // Content is set to a WindowState value, Maximized when the host is maximized and
            // Minimized otherwise; the null check covers btn_Maximise not being assigned.
            if (parentWindow != null && btn_Maximise != null) btn_Maximise.Content = WindowState.Maximized == parentWindow.WindowState ? WindowState.Maximized : WindowState.Minimized;
        }
    }
}
