/*
 * Clicking the preferences button opens an empty 600 by 600 modal window above this control's
 * window.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelroMex.UserControls
{
    public partial class OptionsGrid : UserControl
    {
        public OptionsGrid()
        {
            InitializeComponent();
        }

        private void PreferenceButtonClicked(object sender, RoutedEventArgs e)
        {
            Window preferenceWindow = new Window();
            preferenceWindow.ShowInTaskbar = false;
            preferenceWindow.Owner = Window.GetWindow(this);
            preferenceWindow.Height = 600;
            preferenceWindow.Width = 600;

            // ShowDialog blocks here until the window is closed.
            preferenceWindow.ShowDialog();
        }
    }
}
