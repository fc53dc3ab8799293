/*
 * Arranges AppBarButton controls in a container whose column count is kept at 7 for small sets and
 * grows by one for each further button. AppBarButton raises the bubbling AppBarButtonClick event
 * declared here, so one handler on the bar receives every click with the button as the source. One
 * storyboard at a time is looked up, aimed at a button and kept in _sb, so it can be stopped
 * later. ClearAppBar stops that storyboard before it removes the buttons.
 */
namespace PelroMex.UserControls
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for AppBar.xaml
    /// </summary>
    public partial class AppBar : UserControl
    {
        /// <summary>
        /// AppBarButton raises this event with Source set to itself, so handlers tell buttons apart
        /// through e.Source.
        /// </summary>
        public static readonly RoutedEvent AppBarButtonClickEvent =
            EventManager.RegisterRoutedEvent("AppBarButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AppBar));

        /// <summary>
        /// Holds the storyboard from the latest StartAnimateAppBarButton call, or null if the
        /// lookup failed or no call has been made yet.
        /// </summary>
        private Storyboard _sb;

        public AppBar()
        {
            this.InitializeComponent();
        }

        public event RoutedEventHandler AppBarButtonClick
        {
            add { this.AddHandler(AppBarButtonClickEvent, value); }
            remove { this.RemoveHandler(AppBarButtonClickEvent, value); }
        }

        public void AddAppBarButtons(ObservableCollection<AppBarButton> appbarbuttons)
        {
            // If any one button is already present, the whole batch is skipped and nothing is
            // added.
            if (appbarbuttons == null || appbarbuttons.Any(t => this.AppBarButtonContainer.Children.Contains(t)))
            {
                return;
            }

            // Columns comes from the batch size alone and ignores existing children. For example,
            // 3 or 6 buttons give 7 columns, and 8 buttons give 9.
            this.AppBarButtonContainer.Columns = appbarbuttons.Count < 4 ? 7 : appbarbuttons.Count + 1;

            foreach (AppBarButton appbarbutton in appbarbuttons)
            {
                this.AppBarButtonContainer.Children.Add(appbarbutton);
            }
        }

        public void AddAppBarButton(AppBarButton appbarbutton)
        {
            if (appbarbutton == null || this.AppBarButtonContainer.Children.Contains(appbarbutton))
            {
                return;
            }

            // The count is taken before the add. With 0 to 4 existing children, Columns is reset
            // to 7. With 5 existing children, it grows by one, for example from 7 to 8.
            if (this.AppBarButtonContainer.Children.Count <= 4)
            {
                this.AppBarButtonContainer.Columns = 7;
            }
            else
            {
                this.AppBarButtonContainer.Columns += 1;
            }

            this.AppBarButtonContainer.Children.Add(appbarbutton);
        }

        public void AddAppBarButtonAt(int index, AppBarButton appbarbutton)
        {
            if (this.AppBarButtonContainer.Children.Contains(appbarbutton) || appbarbutton == null || index < 0)
            {
                return;
            }

            // The threshold here is < 4 rather than <= 4, so with exactly 4 existing children
            // Columns is incremented instead of reset.
            if (this.AppBarButtonContainer.Children.Count < 4)
            {
                this.AppBarButtonContainer.Columns = 7;
            }
            else
            {
                this.AppBarButtonContainer.Columns += 1;
            }

            // Fills the gap with blank AppBarButtons made by the parameterless constructor. For
            // example, with 2 children, 7 columns and index 5, the loop runs for i = 3 to 6 and
            // adds 4 blanks, giving 6 children before the insert at 5.
            if (index > this.AppBarButtonContainer.Children.Count)
            {
                for (int i = this.AppBarButtonContainer.Children.Count + 1; i < this.AppBarButtonContainer.Columns; i++)
                {
                    AppBarButton btnDummy = new AppBarButton();
                    this.AppBarButtonContainer.Children.Add(btnDummy);
                }
            }

            this.AppBarButtonContainer.Children.Insert(index, appbarbutton);
        }

        public void RemoveAppBarButton(AppBarButton appbarbutton)
        {
            if (!this.AppBarButtonContainer.Children.Contains(appbarbutton))
            {
                return;
            }

            // Columns shrinks only when more than 5 children exist before the removal.
            if (this.AppBarButtonContainer.Children.Count > 5)
            {
                this.AppBarButtonContainer.Columns -= 1;
            }

            this.AppBarButtonContainer.Children.Remove(appbarbutton);
        }

        public void ClearAppBar()
        {
            this.StopAnimateAppBarButton();
            // Columns is left at its current value after the clear.
            this.AppBarButtonContainer.Children.Clear();
        }

        public void DisableAppBarButton(AppBarButton button)
        {
            button.IsEnabled = false;
        }

        public void EnableAppBarButton(AppBarButton button)
        {
            button.IsEnabled = true;
        }

        public void StartAnimateAppBarButton(AppBarButton button)
        {
            // A disabled button is enabled first, so the animation runs on a button that can be
            // used.
            if (!button.IsEnabled)
            {
                this.EnableAppBarButton(button);
            }

            // The resource is looked up on every call. If it is missing, _sb becomes null and a
            // later StopAnimateAppBarButton does nothing.
            this._sb = this.TryFindResource("NavigationButtonStoryBoard") as Storyboard;
            if (this._sb == null)
            {
                return;
            }

            // The storyboard is aimed at the button both by object and by its Name, and is then
            // started.
            this._sb.SetValue(Storyboard.TargetProperty, button);
            this._sb.SetValue(Storyboard.TargetNameProperty, button.Name);
            this._sb.Begin();
        }

        public void StopAnimateAppBarButton()
        {
            if (this._sb == null)
            {
                return;
            }

            this._sb.Stop();
        }
    }
}
